/*
 * Drives the room-editing scene. On start it rebuilds the current room from PlayerPrefs. When
 * leaving, it saves the placed items and the chosen floor and wall sprites under keys built from
 * GlobalVariables.loadedRoom. Items are UI objects parented under WallItems or FloorItems, and a
 * ceiling item is kept separately in the ceiling field. The string written by saveObjectsInRoom is
 * exactly what loadObjectsInRoom parses, so the two must change together. Leaving goes through
 * backTOCHOOSEROOM, which is refused while floatingObjects has entries; otherwise it takes a
 * screenshot, saves, and plays the transition animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The ceiling load path reaches this controller through Camera.main, so it must sit on the main
/// camera object.
/// </summary>
public class GameplaySceneController : MonoBehaviour
{
    /// <summary>
    /// Catalogue of categories and items that saved records are matched against, by category type
    /// name and item name.
    /// </summary>
    public ItemsData itemsData;

    public GameObject Floor;
    public GameObject Walls;

    public GameObject WallItems;
    public GameObject FloorItems;

    public GameObject ceiling;
    public List<GameObject> scrolls;

    public MenuManager menuManager;

    public Transform Scrolls;
    public Transform deleteBtn;

    [Header("Points")]
    public Transform topy;
    public Transform downy;
    public Transform walltopy;
    public Transform walldowny;
    public Transform floorRightx;
    public Transform floorLeftx;
    /// <summary>
    /// World position where a loaded ceiling item is placed before being shifted down by a third of
    /// its height.
    /// </summary>
    public Transform ceilingPoint;
    public Transform floorTargetPoint;
    private Vector3 LeftXSTartPoint;
    private Vector3 RightXSTartPoint;

    public Transform sideRight;
    public Transform sideLeft;

    //prefab object
    public GameObject prefabObj;

    public GameObject bckBtn;

    /// <summary>
    /// loadObjectsInRoom adds one for each wall or floor record it restores, and a ceiling item
    /// counts toward the wall total.
    /// </summary>
    [SerializeField] public int numberOfObjectsOnFloor = 0;
    [SerializeField] public int numberOfObjectsOnWall = 0;

    public GameObject ObjectTooManyObjsOnFloor;
    public GameObject ObjectTooManyObjsOnWall;

    public GameObject AllFloorObjsMustBeOnFloor;

    /// <summary>
    /// Set while a move pass is running and cleared three seconds later by
    /// checkIfNotMoreFloatingObjs, so repeated back presses in that window start no second pass.
    /// </summary>
    private bool moveObjsStarted;
    /// <summary>
    /// Objects registered through AddObjectFromfloatingList. Leaving is blocked while this list has
    /// any entry, and that includes null entries left by destroyed objects until
    /// moveObjsThatAreNotOnFloor removes them.
    /// </summary>
    public List<GameObject> floatingObjects;

    private void Start()
    {
        GlobalVariables.lastLoadedScene = "Gameplay";
        // With multitouch off, Unity reports only one touch, so drag handlers only ever see one
        // finger.
        Input.multiTouchEnabled = false;
        Debug.Log(GlobalVariables.loadedRoom);
        Debug.Log(Walls.GetComponent<Image>().sprite.name);
        // This is looked up by name, so it replaces any value set in the Inspector, and the scene
        // needs an object named Canvas that has a MenuManager.
        menuManager = GameObject.Find("Canvas").GetComponent<MenuManager>();

        // Music plays only when the stored setting is exactly 1.
        if (SoundManager.musicOn == 1)
        {
            SoundManager.Instance.Play_GameplayMusic();
        }

        loadObjectsInRoom();
    }

    void Update()
    {
        // On Android the hardware back button arrives as Escape, so it goes through the same
        // handler as the on-screen back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            bckBtn.GetComponent<Button>().onClick.Invoke();
        }
    }

    public void ChangeWall(Sprite s)
    {
        Walls.GetComponent<Image>().sprite = s;
    }

    public void ChangeFloor(Sprite s)
    {
        Floor.GetComponent<Image>().sprite = s;
    }

    public void LoadItemsFromSave()
    {
    }

    /// <summary>
    /// The item scroll and delete button are hidden first so they stay out of the image.
    /// CaptureScreenshot writes the file once the frame has rendered, to the same path that
    /// TakeScreenShot2 uses.
    /// </summary>
    public void backFunc()
    {
        Scrolls.gameObject.active = false;
        deleteBtn.gameObject.active = false;

        ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/" + GlobalVariables.loadedRoom + ".png");
        Debug.Log(Application.persistentDataPath + "/" + GlobalVariables.loadedRoom);
    }

    public void TakeScreenShot()
    {
        StartCoroutine("TakeScreenShot2");
    }
    /// <summary>
    /// Runs the full leave sequence. It hides the editing UI and waits for the end of the frame so
    /// the hidden state is rendered. It then writes the screen to
    /// persistentDataPath/&lt;room&gt;.png and waits one second. Finally it saves the room and
    /// plays the transition animation.
    /// </summary>
    public IEnumerator TakeScreenShot2()
    {
        Scrolls.gameObject.active = false;
        deleteBtn.gameObject.active = false;

        yield return new WaitForEndOfFrame();
        // This texture, with a 24-bit depth buffer, exists only for this one render of the main
        // camera and is destroyed right after the previous target is restored.
        var t = new RenderTexture(Screen.width, Screen.height, 24);
        var lastFromCamera = Camera.main.targetTexture;
        Camera.main.targetTexture = t;
        Camera.main.Render();
        Camera.main.targetTexture = lastFromCamera;
        Destroy(t);
        Texture2D i = new Texture2D(Screen.width, Screen.height);

        // ReadPixels copies from the active render target, starting at the lower-left corner. The
        // Texture2D is destroyed after encoding so that no texture is left behind per screenshot.
        i.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        File.WriteAllBytes(Application.persistentDataPath + "/" + GlobalVariables.loadedRoom + ".png", i.EncodeToPNG());
        Destroy(i);
        yield return new WaitForSeconds(1);
        Debug.Log(Application.persistentDataPath + "/" + GlobalVariables.loadedRoom);

        saveObjectsInRoom();


        Debug.Log("STOP");
        // This is played only after saving, so whatever the animation starts happens with the room
        // already stored.
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");

    }

    private IEnumerator waitForSecThenShowInter()
    {
        Debug.Log("AAA INTERSTITIAL");

        yield return new WaitForSeconds(1);



    }

    /// <summary>
    /// Builds one record per item in the form "name category parent x y z#" and stores them all
    /// under the room name. The parent field is the Transform's ToString, which Unity renders as
    /// "Name (UnityEngine.Transform)", so it takes two space-separated tokens; this is why the
    /// loader reads x and y from tokens 4 and 5. Item and parent names must not contain spaces, or
    /// every later token shifts.
    /// </summary>
    public void saveObjectsInRoom()
    {
        Debug.Log("SAVING");
        string saveString = string.Empty;
        if (WallItems.transform.childCount > 0)
        {
            foreach (Transform childArt in WallItems.transform) {


                // Wall children tagged points, and children without a DragItem, are skipped.
                // Ceiling items are left out here and written once from the ceiling field further
                // down.
                if(childArt.gameObject.tag != "points" && childArt.GetComponent<DragItem>() != null)
                {
                    if(childArt.GetComponent<DragItem>().item.type != ItemType.CeilingItem) {
                        // x and y are cast to int, which truncates toward zero: a localPosition of
                        // (123.7, -45.2, 0) is written as "123 -45 0". z stays a float and is
                        // ignored on load.
                        saveString += childArt.name
                        + " "
                        + childArt.GetComponent<DragItem>().item.category           //stvar je iz scrolla enum
                        + " "
                        + childArt.parent //parent
                        + " "
                        + (int)childArt.localPosition.x
                        + " "
                        + (int)childArt.localPosition.y
                        + " "
                        + childArt.localPosition.z
                        + "#";
                    }

                }

            }
        }

        if (FloorItems.transform.childCount > 0)
        {
            foreach (Transform childArt in FloorItems.transform)
            {
                // Unlike the wall loop, this expects every FloorItems child to carry a DragItem.
                if (childArt.GetComponent<DragItem>().item.type != ItemType.CeilingItem) {
                    saveString += childArt.name
                    + " "
                    + childArt.GetComponent<DragItem>().item.category           //stvar je iz scrolla enum
                    + " "
                    + childArt.parent//parent
                    + " "
                    + (int)childArt.localPosition.x
                    + " "
                    + (int)childArt.localPosition.y
                    + " "
                    + childArt.localPosition.z
                    + "#";
                }
            }
        }
        // Floor and wall are saved as sprite names under <room>Floor and <room>Wall, and the
        // loader looks them up by Item.image.name.
        PlayerPrefs.SetString(GlobalVariables.loadedRoom + "Floor", Floor.GetComponent<Image>().sprite.name);

        PlayerPrefs.SetString(GlobalVariables.loadedRoom + "Wall", Walls.GetComponent<Image>().sprite.name);

        // The ceiling object has a Ceiling component instead of a DragItem, so its category comes
        // from Ceiling.item. Its position is written too, but the loader ignores it and places
        // ceilings at ceilingPoint.
        if (ceiling != null)
        {
            saveString += ceiling.name
                    + " "
                    + ceiling.GetComponent<Ceiling>().item.category           //stvar je iz scrolla enum
                    + " "
                    + ceiling.transform.parent//parent
                    + " "
                    + (int)ceiling.transform.localPosition.x
                    + " "
                    + (int)ceiling.transform.localPosition.y
                    + " "
                    + ceiling.transform.localPosition.z
                    + "#";
        }

        Debug.Log(GlobalVariables.loadedRoom + " ROOM");
        // This replaces any string stored before. A room with no items stores an empty string,
        // which the loader treats as nothing to restore.
        PlayerPrefs.SetString(GlobalVariables.loadedRoom, saveString);
        
        // Save writes PlayerPrefs to disk now rather than at application quit.
        PlayerPrefs.Save();
        Debug.Log(GlobalVariables.loadedRoom + " ROOM2");
        Debug.Log("SAVE: " + PlayerPrefs.GetString(GlobalVariables.loadedRoom));
        // Stopping music is part of saving, so every caller of this method also silences the
        // gameplay music.
        SoundManager.Instance.gameplayMusic.Stop();
    }

    /// <summary>
    /// Reverses saveObjectsInRoom. It splits the stored string on '#' into records and each record
    /// on spaces. It finds categories whose type name equals token 1, then items whose name equals
    /// token 0, and instantiates each match. Afterwards it restores the floor and wall sprites from
    /// their own keys. A missing key reads as an empty string, so a new room loads with nothing
    /// added.
    /// </summary>
    public void loadObjectsInRoom()
    { //izvuci prvo string pa drugo uraditi ovo

        Debug.Log("POD " + PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Floor"));
        Debug.Log("ZID " + PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Wall"));
        Debug.Log("LUSTER " + PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Ceiling"));

        string items = PlayerPrefs.GetString(GlobalVariables.loadedRoom);
        // The trailing '#' leaves an empty last element, which the check on s below skips.
        string[] l = items.Split('#');
        Debug.Log(l.Length + " DUZINA");

        Debug.Log(items);
        if (l.Length > 0 && items != string.Empty)
        {
            foreach (string s in l)
            {
                string[] t = s.Split(' ');

                if (t.Length > 0 && s != string.Empty)
                {
                    // Every item with a matching name is instantiated, so two catalogue entries
                    // that share a name within one category would restore two objects from one
                    // record.
                    foreach (Category categArtic in itemsData.items_categories)
                    {
                        Debug.Log(categArtic.type.ToString());
                        if (categArtic.type.ToString() == t[1])
                        {

                            foreach (Item itemul in categArtic.items)
                            {

                                // Ceiling records are matched by type and name only, and their
                                // saved parent and coordinates are not read.
                                if (itemul.type == ItemType.CeilingItem && itemul.name == t[0])
                                {
                                        numberOfObjectsOnWall = numberOfObjectsOnWall + 1;
                                        GameObject lusterObj;
                                        lusterObj = Instantiate(itemul.prefab);
                                        lusterObj.name = itemul.name;
                                        lusterObj.GetComponent<Image>().sprite = itemul.image;
                                        // Items are shown at two thirds of the sprite's pixel
                                        // size: a 300x150 sprite gives a 200x100 sizeDelta.
                                        lusterObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemul.image.rect.size.x / 3 * 2, itemul.image.rect.size.y / 3 * 2);
                                        lusterObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemul.image.rect.size.x / 3 * 2, itemul.image.rect.size.y / 3 * 2);

                                        Vector2 realSizeCeiling = lusterObj.GetComponent<RectTransform>().sizeDelta;

                                        // For a 200x100 size, an item that can stand on others
                                        // gets a collider of about 66.7x90, and any other gets
                                        // 200x80.
                                        if (itemul.canStandOnOtherObj)
                                        {
                                            lusterObj.GetComponent<BoxCollider2D>().size = new Vector2(realSizeCeiling.x / 6 * 2, realSizeCeiling.y - realSizeCeiling.y / 10);
                                        }
                                        else
                                        {
                                            lusterObj.GetComponent<BoxCollider2D>().size = new Vector2(realSizeCeiling.x, realSizeCeiling.y - realSizeCeiling.y / 5);
                                        }

                                        Debug.Log(lusterObj.transform.localPosition.y);
                                        // Assigning transform.parent keeps the world position,
                                        // which is then overwritten with ceilingPoint. The next
                                        // line moves the item down by a third of its height, for
                                        // example 33.3 units for an item 100 high.
                                        lusterObj.transform.parent = Camera.main.GetComponent<GameplaySceneController>().WallItems.transform;
                                        lusterObj.transform.position = Camera.main.GetComponent<GameplaySceneController>().ceilingPoint.position;
                                        lusterObj.transform.localPosition = new Vector3(lusterObj.transform.localPosition.x, lusterObj.transform.localPosition.y - lusterObj.GetComponent<RectTransform>().sizeDelta.y / 3, 0);

                                        lusterObj.transform.localScale = new Vector3(1, 1, 1);

                                        lusterObj.GetComponent<DragItem>().item = itemul;


                                        // Ceilings are not draggable. DragItem is disabled at
                                        // once, its item is copied to a new Ceiling component, and
                                        // then DragItem is destroyed. Destroy takes effect at the
                                        // end of the frame, so the copy can still read from it.
                                        lusterObj.GetComponent<DragItem>().enabled = false;

                                        lusterObj.GetComponent<Image>().preserveAspect = true;
                                        lusterObj.AddComponent<Ceiling>();
                                        lusterObj.GetComponent<Ceiling>().item = lusterObj.GetComponent<DragItem>().item;
                                        Destroy(lusterObj.GetComponent<DragItem>());


                                        // The item is stored both on the camera's controller and
                                        // on this instance. saveObjectsInRoom reads the ceiling
                                        // field to write the ceiling record.
                                        Camera.main.GetComponent<GameplaySceneController>().ceiling = lusterObj;
                               
                                        lusterObj.name = itemul.name;
                                        ceiling = lusterObj;
                                        lusterObj.tag = "ceiling";

                                }
                                else
                                {
                                    Debug.Log("PROSLO ime1  " + itemul.name + " === " + t[0]);
                                    if (itemul.name == t[0])
                                    {
                                        Debug.Log("PROSLO ime");
                                        GameObject itemObj;
                                        itemObj = Instantiate(itemul.prefab);

                                        // Token 2 is the parent name. SetParent with
                                        // worldPositionStays false keeps the prefab's local
                                        // values. A record whose parent is neither name is created
                                        // without a parent and is added to neither counter.
                                        if (t[2] == "WallItems")
                                        {
                                            //povecaj
                                            numberOfObjectsOnWall = numberOfObjectsOnWall + 1;
                                            itemObj.transform.SetParent(WallItems.transform, false);
                                        }
                                        else if (t[2] == "FloorItems")
                                        {
                                            //povecaj
                                            numberOfObjectsOnFloor = numberOfObjectsOnFloor + 1;
                                            itemObj.transform.SetParent(FloorItems.transform, false);
                                            // Floor objects are marked as created from a save and
                                            // as already on the floor before the DragItem setup
                                            // calls below.
                                            itemObj.GetComponent<DragItem>().fromSaveCreating = true;

                                            itemObj.GetComponent<DragItem>().onFloor = true;
                                        }

                                        // Tokens 4 and 5 are used because token 3 is the
                                        // "(UnityEngine.Transform)" half of the parent field.
                                        // Convert.ToInt32 throws FormatException if a token is not
                                        // an integer, which stops the rest of the load.
                                        float x = Convert.ToInt32(t[4]);
                                        float y = Convert.ToInt32(t[5]);

                                        Debug.Log("X: " + x + "Y: " + y);

                                        itemObj.GetComponent<DragItem>().StopAllCoroutines();
                                        itemObj.GetComponent<DragItem>().type = itemul.type;

                                        itemObj.GetComponent<DragItem>().takeBordersPoints();
                                        itemObj.GetComponent<DragItem>().CreatedFromScroll();

                                        itemObj.GetComponent<DragItem>().item = itemul;

                                        itemObj.transform.localScale = new Vector3(1, 1, 1);
                                        itemObj.GetComponent<Image>().sprite = itemul.image;

                                        itemObj.GetComponent<Image>().preserveAspect = true;
                                        // The position is reset and then set to the saved
                                        // integers, so restored items always get z = 0.
                                        itemObj.transform.localPosition = new Vector3(0, 0, 0);

                                        Debug.Log(x + " " + y);
                                        itemObj.transform.localPosition = new Vector3(x, y, 0);

                                        itemObj.GetComponent<DragItem>().canHoldItemsOnTop = itemul.canHoldObjectOnTop;
                                        itemObj.GetComponent<DragItem>().canStandOnObj = itemul.canStandOnOtherObj;

                                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemul.image.rect.size.x / 3 * 2, itemul.image.rect.size.y / 3 * 2);

                                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemul.image.rect.size.x / 3 * 2, itemul.image.rect.size.y / 3 * 2);

                                        Vector2 realSize = itemObj.GetComponent<RectTransform>().sizeDelta;

                                        // The collider starts at full width and 80% height, then
                                        // the first matching case replaces it: stands on others,
                                        // wall decoration, holds others, landscape-or-square
                                        // sprite, else portrait. For a realSize of 200x100 these
                                        // give 66.7x90, 200x80, 166.7x65 with a 10-unit upward
                                        // offset, 200x66.7, and 200x80.
                                        itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x, realSize.y - realSize.y / 5);
                                        if (itemul.canStandOnOtherObj)
                                        {
                                            itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x / 6 * 2, realSize.y - realSize.y / 10);
                                        }
                                        else if (itemul.category == CategoryName.WallDecorations)
                                        {
                                            itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x, realSize.y - realSize.y / 5);
                                        }

                                        else if (itemul.canHoldObjectOnTop)
                                        {
                                            itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x / 6 * 5, realSize.y - realSize.y / 5 - 15);
                                            itemObj.GetComponent<BoxCollider2D>().offset = new Vector2(0, realSize.y / 10);
                                        }
                                        else
                                        if (itemul.image.rect.size.x >= itemul.image.rect.size.y)
                                        {
                                            Debug.Log("A");
                                            itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x, realSize.y - realSize.y / 3);
                                        }
                                        else
                                        {
                                            itemObj.GetComponent<BoxCollider2D>().size = new Vector2(realSize.x, realSize.y - realSize.y / 5);
                                        }




                                        // The name is reset so that the next save writes the
                                        // catalogue name rather than the "(Clone)" name
                                        // Instantiate gives.
                                        itemObj.tag = "object";
                                        itemObj.name = itemul.name;
                                    }
                                }
                            }

                        }
                    }
                }

            }
        }

        //loads room floor and wall
        foreach (Category cat in itemsData.items_categories)
        {
            // Floor and wall are matched by sprite name against the keys written by
            // saveObjectsInRoom. If several items share that sprite name, each is applied in turn
            // and the last one wins.
            if (cat.type == CategoryName.Floor && PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Floor") != string.Empty)
            {
                foreach (Item i in cat.items)
                {
                    if (i.image.name == PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Floor"))
                    {
                        ChangeFloor(i.image);
                    }
                }
            }

            else if (cat.type == CategoryName.Wall && PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Wall") != string.Empty)
            {
                foreach (Item i in cat.items)
                {
                    if (i.image.name == PlayerPrefs.GetString(GlobalVariables.loadedRoom + "Wall"))
                    {
                        ChangeWall(i.image);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Saves first, then waitForSecAndGoBack hides the editing UI and waits one second.
    /// </summary>
    public void goBackToChooseRoom()
    {
        saveObjectsInRoom();
        StartCoroutine("waitForSecAndGoBack");
    }

    private IEnumerator waitForSecAndGoBack()
    {
        Scrolls.gameObject.active = false;
        deleteBtn.gameObject.active = false;
        yield return new WaitForSeconds(1);


    }

    /// <summary>
    /// Forces pending drags to finish. It walks floatingObjects from the end, so the loop stays in
    /// range while null entries are removed. It calls dragFinished and then endDragMethod on each
    /// live entry, then does the same for every DragItem under the object named WallItems.
    /// </summary>
    public void moveObjsThatAreNotOnFloor()
    {
        moveObjsStarted = true;

        for (int i = floatingObjects.Count - 1; i >= 0; i--)
        {
            Debug.Log("A");
            if (floatingObjects[i] != null)
            {
                DragItem floating = floatingObjects[i].GetComponent<DragItem>();
                floating.dragFinished();
                floating.endDragMethod();
            }
            else
            {
                floatingObjects.Remove(floatingObjects[i]);
            }
        }
        Debug.Log("DUZINA " + floatingObjects.Count);

        // This is found by name rather than through the WallItems field, and GameObject.Find
        // returns the first active object with that name.
        foreach (Transform child in GameObject.Find("WallItems").transform)
        {
            if (child.gameObject.GetComponent<DragItem>() != null)
            {
                Debug.Log("MOVE  " + child.name);
                child.gameObject.GetComponent<DragItem>().dragFinished();
                child.gameObject.GetComponent<DragItem>().endDragMethod();
            }

        }
        // This clears moveObjsStarted after three seconds.
        StartCoroutine("checkIfNotMoreFloatingObjs");
    }

    /// <summary>
    /// Back handler. With no floating objects, it hides the three warning objects and starts the
    /// screenshot, save and transition sequence. Otherwise it replays the warning animation from
    /// its start and starts a move pass, unless one began within the last three seconds.
    /// </summary>
    public void backTOCHOOSEROOM()
    {
        if(floatingObjects.Count == 0)
        {
            ObjectTooManyObjsOnFloor.active = false;
            ObjectTooManyObjsOnWall.active = false;
            AllFloorObjsMustBeOnFloor.active = false;

            StartCoroutine("TakeScreenShot2");
        }
        else
        {
            AllFloorObjsMustBeOnFloor.GetComponent<Animator>().enabled = true;
            AllFloorObjsMustBeOnFloor.GetComponent<Animator>().Play("ToManyItemsMessage", -1, 0);
            if (!moveObjsStarted)
                moveObjsThatAreNotOnFloor();
        }
    }

    /// <summary>
    /// List.Remove has no effect when g is not in the list.
    /// </summary>
    public void RemoveObjectFromfloatingList(GameObject g)
    {
        if (floatingObjects.Count > 0)
            floatingObjects.Remove(g);
    }

    /// <summary>
    /// There is no duplicate check, so an object added twice needs two removals before the list can
    /// empty.
    /// </summary>
    public void AddObjectFromfloatingList(GameObject g)
    {
        floatingObjects.Add(g);
    }

    private IEnumerator checkIfNotMoreFloatingObjs()
    {
        yield return new WaitForSeconds(3);
        moveObjsStarted = false;
    }


}
