/*
 * Lets a UI item be dragged inside limits taken from the GameplaySceneController on the main
 * camera, then settles it once the drag ends. takeBordersPoints must run before the first drag,
 * because it fills the limit transforms that every other method reads. OnBeginDrag pulls those
 * limits inward by the item's size and saves their old positions. OnDrag clamps the item against
 * them and sets the out-of-range flags. OnEndDrag or dragFinished restores the limits and starts a
 * coroutine to settle the item. The collision callbacks set onFloor and onObj, and these end the
 * falling loops in the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragItem : MonoBehaviour , IDragHandler,IEndDragHandler,IBeginDragHandler ,IPointerClickHandler
{
    /// <summary>
    /// Decides which limits takeBordersPoints picks and whether the fall and floor logic applies.
    /// Only FloorItem and CharItem fall or react to collisions.
    /// </summary>
    public ItemType type = ItemType.FloorItem;
    public bool canStandOnObj = true;

    /// <summary>
    /// The limit transforms are scene objects owned by the controller and shared by every item.
    /// Because OnBeginDrag moves them in place, each drag must end by restoring them.
    /// </summary>
    public Transform topy, downy, leftx, rightx,rightSide,leftSide,target ;
   
    /// <summary>
    /// The topy, downy, leftx and rightx values are local positions saved in OnBeginDrag. The two
    /// side values are world positions saved once in takeBordersPoints.
    /// </summary>
    Vector3 topyOldPos, downOldPos, leftxOldPos, rightxOldPos, rightSideOldPos, leftSideOldPos;
    public bool fromSaveCreating;
    /// <summary>
    /// The out-of-range flags are recomputed from the pointer on every OnDrag and read when the
    /// drag ends. onFloor and onObj are set only by the collision callbacks.
    /// </summary>
    public bool biggerThenTopy, lowerThanDowny, lowerThenLeftx, biggerThanRightx,outFloorRight,outFloorLeft,onFloor,onObj;

    public bool canHoldItemsOnTop;

    /// <summary>
    /// Set while lerp_to_first_allowed_Pos runs, so a second end-of-drag does not start another
    /// copy.
    /// </summary>
    bool courutineStarted;

    /// <summary>
    /// OnDrag only moves the item while this is true; otherwise it ends the drag.
    /// OnCollisionEnter2D checks it on both items before letting one stand on another.
    /// </summary>
    bool dragStarted;

    /// <summary>
    /// The item this one landed on, so OnCollisionExit2D reacts only to leaving that one.
    /// </summary>
    GameObject standOnThisObject;
    public Item item;

   
    public Transform parent;

    Rect rect;

    void Start()
    {
        parent = transform.parent;
        rect = parent.GetComponent<RectTransform>().rect;
        Debug.Log("START");
    }

    private void Update()
    {
      
    }
    /// <summary>
    /// Floor and char items take the floor's top and bottom, and wall items take the wall's. Both
    /// use the floor's left and right x. For any other type, topy, downy, leftx and rightx keep
    /// whatever they held before.
    /// </summary>
    public void takeBordersPoints()
    {
        GameplaySceneController s = Camera.main.GetComponent<GameplaySceneController>();

        if (type == ItemType.FloorItem || type == ItemType.CharItem)
        {
            topy = s.topy;
            downy = s.downy;
            leftx = s.floorLeftx;
            rightx = s.floorRightx;
            Debug.Log("Floor");
        }
        else if (type == ItemType.WallItem)
        {
            topy = s.walltopy;
            downy = s.walldowny;
            leftx = s.floorLeftx;
            rightx = s.floorRightx;
            Debug.Log("Waalll");
        }
        rightSide = Camera.main.GetComponent<GameplaySceneController>().sideRight;
        leftSide = Camera.main.GetComponent<GameplaySceneController>().sideLeft;
        // The side positions are saved here rather than at drag start, so every later restore
        // returns the sides to where they were when this method ran.
        rightSideOldPos = rightSide.position;
        leftSideOldPos = leftSide.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
       
        dragStarted = false;
        // leftx.position and rightx.position are read here while the limits are still pulled
        // inward, and the Vector3 is copied. So a wall item slides back to the inset limit, not to
        // the restored one.
        if (type == ItemType.WallItem)
        {
            if (lowerThenLeftx)
            {
                StartCoroutine(movebackWallItemIfOutOfWalls(leftx.position, true, false));
            }
            else if (biggerThanRightx)
            {
                StartCoroutine(movebackWallItemIfOutOfWalls(rightx.position, false, true));
            }

        }
        // Restoring here lets the next drag of any item start from the original limits.
        topy.localPosition = topyOldPos;

        downy.localPosition = downOldPos;
        leftx.localPosition = leftxOldPos;
        rightx.localPosition = rightxOldPos;

        rightSide.position = rightSideOldPos;
        leftSide.position = leftSideOldPos;

        // For a wall item, lowerThenLeftx is also true here, so lerp_to_first_allowed_Pos starts
        // as well. For wall items it skips the movement and only resets the limits and leaves the
        // floating list.
        if (outFloorLeft||lowerThenLeftx)
        {
            if (!courutineStarted)
            {
                StartCoroutine(lerp_to_first_allowed_Pos(1));
                Debug.Log("LEFT CO");
            }
        }
        else if (outFloorRight||biggerThanRightx)
        {
            if (!courutineStarted)
            {
                StartCoroutine(lerp_to_first_allowed_Pos(2));
                Debug.Log("RIGHT CO");
            }
        }
        else
        {
            // Inside all limits, a floor or char item that is not touching the floor starts to
            // fall. One already on the floor is taken off the floating list at once.
            if (!onFloor)
            {
                if (type == ItemType.FloorItem || type == ItemType.CharItem)
                    StartCoroutine("lerp_to_parentPos");

            }
            if (onFloor)
            {
                if (type == ItemType.FloorItem || type == ItemType.CharItem)
                    Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(gameObject);
            }
        }
    }

    /// <summary>
    /// Restores the shared limits only. The flags, dragStarted and any coroutines are left as they
    /// are.
    /// </summary>
    public void endDragMethod()
    {
        topy.localPosition = topyOldPos;
       
        downy.localPosition = downOldPos;
        leftx.localPosition = leftxOldPos;
        rightx.localPosition = rightxOldPos;

        rightSide.position = rightSideOldPos;
        leftSide.position = leftSideOldPos;
    }
    
    public void OnDrag(PointerEventData eventData)
    {
        if (dragStarted)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(eventData.position);
            biggerThenTopy = false;
            lowerThanDowny = false;
            lowerThenLeftx = false;
            biggerThanRightx = false;
            outFloorRight = false;
            outFloorLeft = false;
            // The pointer is compared with the limits after OnBeginDrag pulled them in. Because of
            // that, a clamped item's centre stays far enough from each edge for the whole item to
            // fit.
            if (mousePosition.y > topy.position.y)
            {
                biggerThenTopy = true;
            }
            if (mousePosition.y < downy.position.y)
            {
                lowerThanDowny = true;
            }
            if (mousePosition.x < leftx.position.x)
            {
                lowerThenLeftx = true;
            }
            if (mousePosition.x > rightx.position.x)
            {
                biggerThanRightx = true;
            }

            if (mousePosition.x > rightSide.position.x)
            {
                outFloorRight = true;
            }
            if (mousePosition.x < leftSide.position.x)
            {
                outFloorLeft = true;
            }

            // Corners are checked before single edges. For example, a pointer above topy and right
            // of rightSide puts the item at (rightSide.x, topy.y). Going past rightx but not
            // rightSide is never clamped here; that case only sets a flag that the end-of-drag
            // code uses.
            if (biggerThenTopy && outFloorRight)
            {
                transform.position = new Vector3(rightSide.position.x, topy.position.y, 0);
            }
            else if (biggerThenTopy && outFloorLeft)
            {
                transform.position = new Vector3(leftSide.position.x, topy.position.y, 0);
            }
            else if (lowerThanDowny && outFloorRight)
            {
                transform.position = new Vector3(rightSide.position.x, downy.position.y, 0);
            }
            else if (lowerThanDowny && outFloorLeft)
            {
                transform.position = new Vector3(leftSide.position.x, downy.position.y, 0);
            }
            else if (biggerThenTopy)
            {
                transform.position = new Vector3(mousePosition.x, topy.position.y, 0);
            }

            else if (lowerThanDowny)
            {
                transform.position = new Vector3(mousePosition.x, downy.position.y, 0);
            }
            else if (outFloorLeft)
            {
                transform.position = new Vector3(leftSide.position.x, mousePosition.y, 0);
            }
            else if (outFloorRight)
            {
                transform.position = new Vector3(rightSide.position.x, mousePosition.y, 0);
            }
            else
            {

                // z is forced to 0 in every branch, so the item stays in the canvas plane whatever
                // ScreenToWorldPoint returns for z.
                transform.position = new Vector3(mousePosition.x, mousePosition.y, 0);

            }

        }
        else
        {
            // A drag event that arrives while dragStarted is false is treated as the end of the
            // drag.
            OnEndDrag(eventData);
        }
    }
    public void unparentChildsOnObj()
    {
        if (transform.childCount > 0 && canHoldItemsOnTop)
        {
            Debug.Log(transform.childCount + " ");
            // Children are reparented from the last index down, because each reparented child
            // leaves this transform's list and the indices above it shift. Every child is expected
            // to carry a DragItem. Setting canStandOnObj to false stops a child from landing on an
            // object again in OnCollisionEnter2D.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Debug.Log("B " + i);
                Transform child = transform.GetChild(i);
                child.parent = transform.parent;
                child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 0);
                child.gameObject.GetComponent<DragItem>().canStandOnObj = false;
            }
        }

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Wall items, whose item type is Wall, are never added to the floating list. The Contains
        // check avoids adding the same object twice.
        if (!Camera.main.GetComponent<GameplaySceneController>().floatingObjects.Contains(gameObject) && item.type!=ItemType.Wall)
        {
            Camera.main.GetComponent<GameplaySceneController>().AddObjectFromfloatingList(gameObject);
        }
        // Stops any settle coroutine still running, so it cannot fight the pointer for the item's
        // position.
        StopAllCoroutines();
        dragStarted = true;

        // Moving to the last sibling index draws the item above the others under the same parent.
        transform.SetSiblingIndex(transform.parent.childCount-1);

        // Half the item's height is taken from the top limit and added to the bottom one. For
        // example, with a height of 80 and topy at local y 300, topy moves to 260.
        Vector3 topPos = new Vector3(topy.localPosition.x, topy.localPosition.y - GetComponent<RectTransform>().sizeDelta.y / 2, 0);
        topyOldPos = topy.localPosition;
        topy.localPosition = topPos;

        Vector3 downPos = new Vector3(downy.localPosition.x, downy.localPosition.y + GetComponent<RectTransform>().sizeDelta.y / 2, 0);
        downOldPos = downy.localPosition;
        downy.localPosition = downPos;

        Vector3 leftPos;
        Vector3 rightPos;

        if (type == ItemType.WallItem)
        {
            // Wall items get an extra fifth of their width on each side. With a width of 100,
            // leftx moves right by 50 + 20 = 70, and rightx moves left by 70.
            leftPos = new Vector3(leftx.localPosition.x + GetComponent<RectTransform>().sizeDelta.x / 2+ GetComponent<RectTransform>().sizeDelta.x / 5, leftx.localPosition.y, 0);
            rightPos = new Vector3(rightx.localPosition.x - GetComponent<RectTransform>().sizeDelta.x / 2- GetComponent<RectTransform>().sizeDelta.x / 5, rightx.localPosition.y, 0);
        }
        else
        {
            leftPos = new Vector3(leftx.localPosition.x + GetComponent<RectTransform>().sizeDelta.x / 2 , leftx.localPosition.y, 0);
            rightPos = new Vector3(rightx.localPosition.x - GetComponent<RectTransform>().sizeDelta.x / 2 , rightx.localPosition.y, 0);
        }

        leftxOldPos = leftx.localPosition;
        leftx.localPosition = leftPos ;


        rightxOldPos = rightx.localPosition;
        rightx.localPosition = rightPos;

        // leftSide moves right by three fifths of the width, which is 60 for a width of 100.
        // rightSide is then placed at the mirror of leftSide's local x.
        leftSide.localPosition = new Vector3(leftSide.localPosition.x + ((GetComponent<RectTransform>().sizeDelta.x / 5)*3), leftSide.localPosition.y, 0);
        rightSide.localPosition = new Vector3(-leftSide.localPosition.x, leftSide.localPosition.y, 0);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
       
    }

    /// <summary>
    /// Lowers a floor or char item toward downy until a collision sets onFloor, or until onObj is
    /// set for items that can stand on others. fromSaveCreating skips the loop entirely.
    /// </summary>
    IEnumerator lerp_to_parentPos()
    {
        float moveTime = 0;

        if (type == ItemType.FloorItem || type == ItemType.CharItem)
        {
            if (!item.canStandOnOtherObj)
            {
                dragStarted = false;
                while (!onFloor&&!fromSaveCreating)
                {

                    moveTime = Time.deltaTime;
                    yield return new WaitForEndOfFrame();
                    // Each frame covers deltaTime × 2 of the distance still left, which is about
                    // 3% at 60 frames per second, so the fall slows as it nears downy. The loop
                    // ends only when a collision sets onFloor.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, downy.position.y, 0), moveTime * 2);
                }
            }
            else if (item.canStandOnOtherObj && !onObj)
            {
                Debug.Log("STAND ITEM");
                while (!onFloor && !onObj && !fromSaveCreating)
                {
                    // dragStarted is true while the coroutine waits for the frame to end. A
                    // collision reported during that wait therefore passes the dragStarted check
                    // in OnCollisionEnter2D and can land this item on another object.
                    dragStarted = true;
                    moveTime = Time.deltaTime;
                    yield return new WaitForEndOfFrame();
                    // A fixed fraction of 0.01 per frame, so this fall is slower and depends on
                    // the frame rate.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, downy.position.y, 0), 0.01f);
                    dragStarted = false;
                }
                canStandOnObj = true;
                
            }

        }

        // Cleared so that a later fall of the same item is not skipped.
        fromSaveCreating = false;
       Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(gameObject);
       
    }

    /// <summary>
    /// Slides a wall item back along x to availablePos. The flag becomes false after the first
    /// frame, so from then on the loop runs until x is within 0.01 of the target. After that, x is
    /// snapped exactly.
    /// </summary>
    IEnumerator movebackWallItemIfOutOfWalls(Vector3 availablePos, bool lowerThenleft, bool biggerThenright)
    {
        float moveTime = 0;
        if (lowerThenleft)
        {
            while (lowerThenLeftx || transform.position.x < availablePos.x - 0.01f)
            {

                moveTime = Time.deltaTime;
                yield return new WaitForEndOfFrame();
                lowerThenLeftx = false;
                transform.position = Vector3.Lerp(transform.position, new Vector3(availablePos.x, transform.position.y, 0), moveTime * 5);
            }
            transform.position = new Vector3(availablePos.x, transform.position.y, 0);
        }
        else if (biggerThenright) {
            while (biggerThanRightx|| transform.position.x > availablePos.x + 0.01f)
            {

                moveTime = Time.deltaTime;
                yield return new WaitForEndOfFrame();
                biggerThanRightx = false;
                transform.position = Vector3.Lerp(transform.position, new Vector3(availablePos.x, transform.position.y, 0), moveTime * 5);
            }
            transform.position = new Vector3(availablePos.x, transform.position.y, 0);
        }

        Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(gameObject);
    }

    
    /// <summary>
    /// An argument of 1 settles against the left limit, and 2 against the right. The limits were
    /// already restored by the caller, so the limit is shifted inward again here by three fifths of
    /// the width, which is 60 for a width of 100.
    /// </summary>
    IEnumerator lerp_to_first_allowed_Pos(int i)
    {
        Debug.Log("COURUTINE " + i);
        courutineStarted = true;
        float moveTime = 0;
        if (type == ItemType.FloorItem || type == ItemType.CharItem)
        {
            if (i == 1)
            {
                // Unlike the right branch, this sets leftx's local y to 0.
                leftx.localPosition = new Vector3(leftx.localPosition.x + GetComponent<RectTransform>().sizeDelta.x / 5 * 3, 0, 0);
            }
            else if (i == 2)
            {
                rightx.localPosition = new Vector3(rightx.localPosition.x - GetComponent<RectTransform>().sizeDelta.x / 5 * 3, rightx.localPosition.y, 0);
            }

            // Moves toward the shifted limit at floor height, at deltaTime × 4 per frame, until a
            // collision sets onFloor. Then it snaps x to the limit.
            while (!onFloor)
            {

                moveTime = Time.deltaTime;
                yield return new WaitForEndOfFrame();
                if (i == 1)
                {
                    Debug.Log(leftx.localPosition.x);
                    transform.position = Vector3.Lerp(transform.position, new Vector3(leftx.position.x, downy.position.y, 0), moveTime * 4);
                }
                else if (i == 2)
                {
                    Debug.Log(rightx.localPosition.x);
                    transform.position = Vector3.Lerp(transform.position, new Vector3(rightx.position.x, downy.position.y, 0), moveTime *4);
                }

            }
            if (i == 1)
            {
                transform.position = new Vector3(leftx.position.x, transform.position.y, 0);
            }
            else
            {
                transform.position = new Vector3(rightx.position.x, transform.position.y, 0);
            }
        }
        // Undoes the shift made above and releases the guard. For wall items, this is the only
        // part of the coroutine that runs.
        leftx.localPosition = leftxOldPos;
        rightx.localPosition = rightxOldPos;
        courutineStarted = false;
        Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(gameObject);
    }


    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject != null)
        {
            if (gameObject != null)
            {
                if (type == ItemType.FloorItem || type == ItemType.CharItem)
                {
                    if (col.gameObject.tag == "Floor")
                    {
                        onFloor = true;
                        Debug.Log("AA");
                    }
                    else if (col.gameObject.tag == "object")
                    {        
                        // A floor or char item rests on another only if all of these hold: it can
                        // stand on objects, the other can hold items, this one is being dragged,
                        // canStandOnObj is true, and the other is not being dragged. The other
                        // object is expected to carry a DragItem.
                        if (item.canStandOnOtherObj && col.gameObject.GetComponent<DragItem>().canHoldItemsOnTop && dragStarted)
                        {
                            Debug.Log(gameObject.name);
                            if (canStandOnObj && !col.gameObject.GetComponent<DragItem>().dragStarted)
                            {
                                onObj = true;
                                standOnThisObject = col.gameObject;
                                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                            }
                        }
                    }
                }
            }
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {

        if (col.gameObject != null)
        {
            if (gameObject != null)
            {
                if (type == ItemType.FloorItem || type == ItemType.CharItem)
                {
                    if (col.gameObject.tag == "Floor")
                    {
                        onFloor = false;
                        Debug.Log("AAA");
                    }
                    else if (col.gameObject.tag == "object")
                    {
                        if (item.canStandOnOtherObj && col.gameObject.GetComponent<DragItem>().canHoldItemsOnTop)
                        {
                            // If a landing was recorded, only leaving that same object counts. If
                            // none was recorded, leaving any object that can hold items counts.
                            if (standOnThisObject != null)
                            {
                                if (standOnThisObject.GetInstanceID() == col.gameObject.GetInstanceID())
                                {
                                    onObj = false;

                                    // The item is moved to the parent of the object it left, and
                                    // its local z is reset to 0.
                                    transform.SetParent(col.transform.parent);
                                    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                                    // onObj was just set to false, so this test depends only on
                                    // dragStarted. Only an item that is not being dragged starts
                                    // to fall.
                                    if (!onObj && !dragStarted)
                                    {
                                        StartCoroutine("lerp_to_parentPos");
                                    }
                                }
                            }
                            else
                            {
                                onObj = false;

                                transform.SetParent(col.transform.parent);
                                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                                if (!onObj && !dragStarted)
                                {
                                    StartCoroutine("lerp_to_parentPos");
                                }
                            }
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// For a floor or char item added from the scroll list, clears onFloor so the fall loop runs
    /// until the next floor collision.
    /// </summary>
    public void CreatedFromScroll()
    {
        if (type == ItemType.FloorItem || type == ItemType.CharItem)
        {
            onFloor = false;
            StartCoroutine("lerp_to_parentPos");
        }

    }
    
    /// <summary>
    /// Works like OnEndDrag but without the wall slide-back. When the item is inside the limits and
    /// not falling, it leaves the floating list whatever its type.
    /// </summary>
    public void dragFinished()
    {
        
        dragStarted = false;
        topy.localPosition = topyOldPos;

        downy.localPosition = downOldPos;
        leftx.localPosition = leftxOldPos;
        rightx.localPosition = rightxOldPos;

        rightSide.position = rightSideOldPos;
        leftSide.position = leftSideOldPos;
      
        if (outFloorLeft || lowerThenLeftx)
        {
            if (!courutineStarted)
            {
                StartCoroutine(lerp_to_first_allowed_Pos(1));
                Debug.Log("LEFT CO");
            }
        }
        else if (outFloorRight || biggerThanRightx)
        {
            if (!courutineStarted)
            {
                StartCoroutine(lerp_to_first_allowed_Pos(2));
                Debug.Log("RIGHT CO");
            }
        }
        else
        {
            if (!onFloor)
            {
                if (type == ItemType.FloorItem || type == ItemType.CharItem)
                {
                    StartCoroutine("lerp_to_parentPos");
                    // Returning here leaves removal from the floating list to lerp_to_parentPos,
                    // which does it after the fall ends.
                    return;
                }
            }
            Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(gameObject);
        }
    }
}
