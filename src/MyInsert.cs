/*
 * On start, calls Constant.instance.openInsert once with the argument 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MyInsert : MonoBehaviour
{
    void Start()
    {
        Constant.instance. openInsert(0);
    }

    void Update()
    {

    }
}
