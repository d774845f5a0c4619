/*
 * Drives a menu panel's opening and closing through the Animator's IsOpen bool and stretches the
 * panel onto its anchors on Awake. It also offers helpers to deactivate itself or another active
 * object found by name.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    private Animator _animtor;

    public bool IsOpen
    {
        get { return _animtor.GetBool("IsOpen"); }
        set { _animtor.SetBool("IsOpen", value); }
    }

    public void Awake()
    {
        _animtor = GetComponent<Animator>();

        // Zero offsets put the rect's edges exactly on its anchors, so stretched anchors make the
        // panel fill its parent.
        RectTransform rt = GetComponent<RectTransform>();
        Vector2 blockSize = new Vector2(0, 0);
        rt.offsetMin = blockSize;
        rt.offsetMax = blockSize;
    }

    public void ResetObject()
    {
        gameObject.SetActive(false);
    }

    public void DisableObject(string gameObjectName)
    {
        // GameObject.Find returns only active objects, so an inactive or unknown name does
        // nothing.
        GameObject obj = GameObject.Find(gameObjectName);
        if (obj != null)
        {
            if (obj.activeSelf)
               {
                obj.SetActive(false);
               }
        }
    }
}
