/*
 * Defines the catalogue asset, created from the Custom/ItemData menu, which lists categories of
 * placeable items. It also defines the item, category and enum types that GameplaySceneController
 * matches saved room records against by name.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ItemData", menuName = "Custom/ItemData", order = 1)]
public class ItemsData : ScriptableObject
{
    public List<Category> items_categories;
}

[System.Serializable]
public class Item
{
    public string name;
    public Sprite image;
    public Sprite icon; //mozda da stoji u svcriptpbject
    public ItemType type;
    public GameObject prefab;

    public CategoryName category;

    public bool canStandOnOtherObj;
    public bool canHoldObjectOnTop;

}

public enum ItemType
{
    WallItem,
    FloorItem,
    CharItem,
    CeilingItem,
    Wall,
    Floor
}

public enum CategoryName
{
    Floor,
    Wall,
    WallDecorations,
    INTERIOR
}

[System.Serializable]
public class Category
{
    public string name;
    /// <summary>
    /// The ToString text of this value is what saved room records store and compare.
    /// </summary>
    public CategoryName type; //Enum
    public List<Item> items;
}
