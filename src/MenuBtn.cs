/*
 * Turns a click on a menu button into a change to the room, choosing the path by the type of the
 * Item in the item field. Object types instantiate the item's prefab and size its RectTransform to
 * two thirds of the sprite's pixel size. They shape its BoxCollider2D from that size, parent it
 * under a container held by the GameplaySceneController on the main camera, and set up its
 * DragItem. Floor and wall objects are counted on that controller and stop at fifteen, playing a
 * warning animation instead. A new ceiling replaces the one the controller stores, and Wall and
 * Floor types only pass the sprite to the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBtn : MonoBehaviour
{
    /// <summary>
    /// Menu entry this button stands for; its type, prefab, image, category and stacking flags
    /// drive every branch below.
    /// </summary>
    public Item item;



    /// <summary>
    /// Picks exactly one path by item.type. CharItem goes through InstFloorItem, which skips the
    /// fifteen-item floor cap, while FloorItem goes through InstantieteObject, which enforces it.
    /// Any other type does nothing.
    /// </summary>
    public void ClickAction()
    {
        if(item.type == ItemType.CharItem)
        {
            InstFloorItem();
        }
        else if(item.type == ItemType.FloorItem)
        {
            Debug.Log("OTE");
            InstantieteObject();
        }
        else if (item.type == ItemType.WallItem)
        {
            Debug.Log("W");
            InstWallItem();
        }else if(item.type == ItemType.CeilingItem)
        {
            Debug.Log("C");
            InstCeiling();
        }
        else if(item.type == ItemType.Wall)
        {
            // Wall and Floor create no object; the controller receives only the sprite to repaint
            // with.
            Camera.main.GetComponent<GameplaySceneController>().ChangeWall(item.image);
        }
        else if(item.type == ItemType.Floor)
        {
            Camera.main.GetComponent<GameplaySceneController>().ChangeFloor(item.image);
        }
        
    }

    



    /// <summary>
    /// Places a floor object without checking or incrementing numberOfObjectsOnFloor. The first
    /// matching rule shapes the collider: items that stand on others get a narrow box, then
    /// INTERIOR items lose a fifth of their height. Items that hold others get a narrower, shorter
    /// box raised by a tenth of the height, wide or square sprites lose a third, and tall ones a
    /// fifth.
    /// </summary>
    public void InstFloorItem()
    { 
        Debug.Log("1ac");
        GameObject g2 = Instantiate(item.prefab);
        g2.name = item.name;
        // Parented before scale and position are set, so the localScale and the later
        // localPosition are relative to the FloorItems container.
        g2.transform.parent = Camera.main.GetComponent<GameplaySceneController>().FloorItems.transform;
        g2.GetComponent<Image>().sprite = item.image;
        g2.transform.position = new Vector3(0,0,0);
        g2.transform.localScale = new Vector3(1, 1, 1);
        // Two thirds of the sprite's pixel size: a 300 by 150 sprite gives a sizeDelta of 200 by
        // 100.
        g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x/3*2,item.image.rect.size.y/3*2);
        Debug.Log(g2.transform.localPosition.y);
        g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
        Vector2 size = g2.GetComponent<RectTransform>().sizeDelta;
        if (item.canStandOnOtherObj)
        {
            // For a 200 by 100 size this gives a centred 66.7 by 90 box, a third of the width.
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x/6*2,size.y - size.y / 10);
        }
        else if(item.category == CategoryName.INTERIOR )
        {
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x, size.y - size.y / 5);
        }
        else if (item.canHoldObjectOnTop)
        {
            // For a 200 by 100 size: 166.7 by 65 (100 − 20 − 15), with the box raised by 10.
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x / 6 * 5, size.y - size.y / 5 - 15);
            g2.GetComponent<BoxCollider2D>().offset = new Vector2(0, size.y / 10);

        }
        else if(item.image.rect.size.x >= item.image.rect.size.y)
        {
            Debug.Log("A");
            // For a 200 by 100 size: 200 by 66.7.
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x, size.y - size.y / 3);
        }
        else
        {
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x, size.y - size.y / 5);
        }
        g2.GetComponent<DragItem>().type = item.type;
        g2.GetComponent<DragItem>().takeBordersPoints();
        g2.GetComponent<DragItem>().CreatedFromScroll();
        g2.GetComponent<DragItem>().item = item;
        g2.GetComponent<DragItem>().canHoldItemsOnTop = item.canHoldObjectOnTop;
        g2.GetComponent<DragItem>().canStandOnObj = item.canStandOnOtherObj;
        // Lifts the object 150 units above its current local y, so where it spawns depends on
        // where the FloorItems container sits.
        g2.transform.localPosition = new Vector3(0, g2.transform.localPosition.y + 150, 0);
        g2.GetComponent<Image>().preserveAspect = true;
        if(item.type == ItemType.CharItem)
        {
            // Only a CharItem button is disabled after placing, so each of those can be placed
            // once from its button.
            GetComponent<Button>().interactable = false;
        }
        // Placed objects are tagged "object"; the ceiling uses "ceiling" instead.
        g2.tag = "object";
    }
    /// <summary>
    /// The counter rises before the object is made, so the sixteenth click shows the warning;
    /// nothing here lowers it. Unlike the floor paths, the object is parented after sizing,
    /// CreatedFromScroll is not called, and the object starts at the WallItems origin.
    /// </summary>
    public void InstWallItem()
    {
        if(Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnWall < 15)
        {
            Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnWall++;
            Debug.Log("2ac");
            GameObject g2 = Instantiate(item.prefab);
            g2.name = item.name;
            g2.GetComponent<Image>().sprite = item.image;
            g2.transform.position = new Vector3(0, 0, 0);
            g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
            g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
            Vector2 size = g2.GetComponent<RectTransform>().sizeDelta;
            if (item.canStandOnOtherObj)
            {
                g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x / 6 * 2, size.y - size.y / 10);
            }
            else
            {
                g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x, size.y - size.y / 5);
            }
            Debug.Log(g2.transform.localPosition.y);
            g2.transform.parent = Camera.main.GetComponent<GameplaySceneController>().WallItems.transform;
            g2.GetComponent<DragItem>().type = item.type;
            g2.GetComponent<DragItem>().takeBordersPoints();
            g2.GetComponent<DragItem>().item = item;
            g2.GetComponent<DragItem>().canHoldItemsOnTop = item.canHoldObjectOnTop;
            g2.GetComponent<DragItem>().canStandOnObj = item.canStandOnOtherObj;
            g2.transform.localScale = new Vector3(1, 1, 1);
            g2.transform.localPosition = new Vector3(0, 0, 0);
            g2.GetComponent<Image>().preserveAspect = true;
            g2.tag = "object";
        }
        else
        {
            Debug.Log("A");
            // Enabling the animator and replaying ToManyItemsMessage from time zero restarts the
            // warning on every click past the cap.
            Camera.main.GetComponent<GameplaySceneController>().ObjectTooManyObjsOnWall.GetComponent<Animator>().enabled = true;
            Camera.main.GetComponent<GameplaySceneController>().ObjectTooManyObjsOnWall.GetComponent<Animator>().Play("ToManyItemsMessage", -1, 0f);
        }
        

    }


    /// <summary>
    /// Keeps a single ceiling: any stored one is destroyed, the new one is stored on the
    /// controller, and no cap applies. Its DragItem is swapped for a Ceiling component.
    /// </summary>
    public void InstCeiling()
    {
        if (Camera.main.GetComponent<GameplaySceneController>().ceiling != null)
        {
            Destroy(Camera.main.GetComponent<GameplaySceneController>().ceiling);
        }
        GameObject g2 = Instantiate(item.prefab);
        g2.name = item.name;
        g2.GetComponent<Image>().sprite = item.image;
        g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
        g2.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
        Vector2 size = g2.GetComponent<RectTransform>().sizeDelta;
        if (item.canStandOnOtherObj)
        {
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x / 6 * 2, size.y - size.y / 10);
        }
        else
        {
            g2.GetComponent<BoxCollider2D>().size = new Vector2(size.x, size.y - size.y / 5);
        }
        Debug.Log(g2.transform.localPosition.y);
        g2.transform.parent = Camera.main.GetComponent<GameplaySceneController>().WallItems.transform;
        // This shift is overwritten when the position is set to ceilingPoint on the next line.
        g2.transform.localPosition = new Vector3(g2.transform.localPosition.x, g2.transform.localPosition.y - g2.GetComponent<RectTransform>().sizeDelta.y / 3,0);
        g2.transform.position = Camera.main.GetComponent<GameplaySceneController>().ceilingPoint.transform.position;
        g2.transform.localScale = new Vector3(1, 1, 1);
        g2.AddComponent<Ceiling>();
        Destroy(g2.GetComponent<DragItem>());
        g2.GetComponent<Ceiling>().item = item;
        g2.GetComponent<Image>().preserveAspect = true;
        // A top-centre pivot makes ceilingPoint mark the ceiling's top edge. The position is set
        // again after the pivot change, since changing the pivot moves the rect.
        g2.GetComponent<RectTransform>().pivot = new Vector2(0.5f,1);
        g2.transform.position = Camera.main.GetComponent<GameplaySceneController>().ceilingPoint.transform.position;
        Camera.main.GetComponent<GameplaySceneController>().ceiling = g2;
        g2.tag = "ceiling";
    }
    /// <summary>
    /// The capped floor path, counted like the wall path. Items that stand on others get a narrow
    /// box. Otherwise holders get the raised box, INTERIOR or tall or square sprites lose a fifth
    /// of their height, and wide ones lose a third. A square sprite therefore loses a fifth here
    /// but a third in InstFloorItem.
    /// </summary>
    public void InstantieteObject()
    {

        if (Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnFloor < 15)
        {
            Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnFloor++;
            Debug.Log("4ac");
            GameObject g4 = Instantiate(item.prefab);
            g4.name = item.name;
            g4.GetComponent<Image>().sprite = item.image;
            g4.transform.parent = Camera.main.GetComponent<GameplaySceneController>().FloorItems.transform;
            g4.transform.position = new Vector3(0, 0, 0);
            g4.transform.localScale = new Vector3(1, 1, 1);
            g4.GetComponent<RectTransform>().sizeDelta = new Vector2(item.image.rect.size.x / 3 * 2, item.image.rect.size.y / 3 * 2);
            Vector2 siz = g4.GetComponent<RectTransform>().sizeDelta;
            Debug.Log("A: "+item.image.rect.size.x + " " + item.image.rect.size.y);
            if (item.canStandOnOtherObj)
            {
                g4.GetComponent<BoxCollider2D>().size = new Vector2(siz.x / 6 * 2, siz.y - siz.y / 10);
            }
            else
            {
                Debug.Log("ELSE");
                if (item.canHoldObjectOnTop)
                {
                    g4.GetComponent<BoxCollider2D>().size = new Vector2(siz.x / 6 * 5, siz.y - siz.y / 5 - 15);
                    g4.GetComponent<BoxCollider2D>().offset = new Vector2(0, siz.y / 10);
                }
                else if(item.category == CategoryName.INTERIOR || item.image.rect.size.x <= item.image.rect.size.y)
                {
                    Debug.Log("1");
                    g4.GetComponent<BoxCollider2D>().size = new Vector2(siz.x, siz.y - siz.y / 5);
                }
                else
                {
                    Debug.Log("2");
                    g4.GetComponent<BoxCollider2D>().size = new Vector2(siz.x, siz.y - siz.y / 3);
                }
            }
            g4.GetComponent<DragItem>().type = item.type;
            g4.GetComponent<DragItem>().takeBordersPoints();
            g4.GetComponent<DragItem>().CreatedFromScroll();
            g4.GetComponent<DragItem>().item = item;
            g4.GetComponent<DragItem>().canHoldItemsOnTop = item.canHoldObjectOnTop;
            g4.GetComponent<DragItem>().canStandOnObj = item.canStandOnOtherObj;
            g4.transform.localPosition = new Vector3(0, g4.transform.localPosition.y + 150, 0);
            g4.GetComponent<Image>().preserveAspect = true;
            g4.tag = "object";
        }
        else
        {
            Debug.Log("A");
            Camera.main.GetComponent<GameplaySceneController>().ObjectTooManyObjsOnFloor.GetComponent<Animator>().enabled = true;
            Camera.main.GetComponent<GameplaySceneController>().ObjectTooManyObjsOnFloor.GetComponent<Animator>().Play("ToManyItemsMessage", -1, 0f);
        }

    }

}
