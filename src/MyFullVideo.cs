/*
 * On start, asks Constant.instance once to open its full video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyFullVideo : MonoBehaviour
{

    void Start()
    {
        Constant.instance.openFullVideo();
    }

    void Update()
    {

    }
}
