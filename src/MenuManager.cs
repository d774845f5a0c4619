/*
 * ShowMenu sets IsOpen false on the menu shown before and true on the given one.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public Menu CurrentMenu;

    public void ShowMenu(Menu menu)
    {
        if (CurrentMenu != null)
            CurrentMenu.IsOpen = false;

        CurrentMenu = menu;
        CurrentMenu.IsOpen = true;
    }
}
