/*
 * Acts as a delete zone for dragged items. When a 2D collision begins with an object tagged object
 * or ceiling, the zone enlarges itself slightly, sets ForDelete and destroys the other object. For
 * objects tagged object, it first lowers the floor or wall counter on the main camera's
 * GameplaySceneController according to the DragItem type. Floor items are also removed from that
 * controller's floating list, and endDragMethod is called before destruction. When a collision
 * ends, the zone returns to normal scale.
 */
using UnityEngine;

public class Delete : MonoBehaviour
{
    public bool ForDelete = true;
    public BoxCollider2D boxCollider;
    public GameObject deleteObjs; 
    void Start()
    {
        boxCollider = gameObject.GetComponent<BoxCollider2D>();
    }

    void Update()
    {
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "object")
        {
            // Every object tagged object must carry a DragItem component, or this line throws.
            if (collision.gameObject.GetComponent<DragItem>().type == ItemType.FloorItem)
            {
                Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnFloor--;
                Camera.main.GetComponent<GameplaySceneController>().RemoveObjectFromfloatingList(collision.gameObject);
            }

            if (collision.gameObject.GetComponent<DragItem>().type == ItemType.WallItem)
            {
                Camera.main.GetComponent<GameplaySceneController>().numberOfObjectsOnWall--;
            }
            transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            ForDelete = true;
            // Destroy takes effect only at the end of the frame, so the item still exists while
            // endDragMethod finishes its drag logic.
            collision.gameObject.GetComponent<DragItem>().endDragMethod();
            Destroy(collision.gameObject);
        }
        else if (collision.gameObject.tag == "ceiling")
        {
            transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            ForDelete = true;
            Destroy(collision.gameObject);
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "object" || collision.gameObject.tag == "ceiling")
        {
            transform.localScale = new Vector3(1, 1, 1);
            ForDelete = false;
        }
        // Scale is reset on every exit, whatever the tag; only ForDelete depends on the tag.
        transform.localScale = new Vector3(1, 1, 1);
    }

   

}
