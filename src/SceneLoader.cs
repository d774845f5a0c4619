/*
 * Waits time seconds after start, then loads the scene named in sceneToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public string sceneToLoad;
    public float time;

    void Start()
    {
        StartCoroutine(loadSceneAfterTime());
    }

    IEnumerator loadSceneAfterTime()
    {
        // WaitForSeconds counts scaled time, so a time scale of zero holds back the load.
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(sceneToLoad);
    }
}
