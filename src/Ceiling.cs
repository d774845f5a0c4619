/*
 * Lets a UI element be dragged with the pointer and, once released, glide to a ceiling anchor
 * taken from the main camera's GameplaySceneController. While dragging, the element follows the
 * pointer in world space with z fixed at zero. Ending a drag starts a coroutine that moves it to
 * the anchor, and beginning a new drag stops that coroutine, so the two never fight over the
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Ceiling : MonoBehaviour,IDragHandler,IBeginDragHandler, IEndDragHandler
{
    public Transform ceilingPoint;
    public Item item;
    void Start()
    {
        // Start throws if the main camera has no GameplaySceneController component.
        ceilingPoint = Camera.main.GetComponent<GameplaySceneController>().ceilingPoint.transform;
    }

    void Update()
    {

       
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 screenToWorld = Camera.main.ScreenToWorldPoint(eventData.position);

        transform.position = new Vector3(screenToWorld.x,screenToWorld.y, 0);

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        StartCoroutine("lerp_to_CeilingPos");
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        StopAllCoroutines();
    }


    IEnumerator lerp_to_CeilingPos()
    {
        // A top-centre pivot makes the element hang down from the anchor point.
        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);

        float moveTime = 0;

        Vector3 vPos = transform.position;

        while (moveTime < 1)
        {
            yield return new WaitForEndOfFrame();
            moveTime += Time.deltaTime;
            // Lerp clamps its factor, so doubling moveTime reaches the anchor after half a second
            // (0.25 s gives halfway); the loop then runs until one second has passed, holding the
            // element at the anchor.
            transform.position = Vector3.Lerp(vPos, ceilingPoint.position, moveTime*2);
        }

    }
}
