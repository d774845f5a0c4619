/*
 * Waits one second on the transition scene, then loads the next one. Arriving from Gameplay, it
 * first shows an interstitial ad and always goes to ChooseRoom; otherwise it loads
 * GlobalVariables.sceneToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionSceneController : MonoBehaviour
{
    void Start()
    {

        StartCoroutine(waitForSecThenGoNextScene());
    }

    IEnumerator waitForSecThenGoNextScene()
    {
        if (GlobalVariables.lastLoadedScene == "Gameplay")
        {
            Constant.instance.openInsert(0);
            yield return new WaitForSeconds(1);
            SceneManager.LoadScene("ChooseRoom");
        }
        else
        {
           yield return new WaitForSeconds(1);
            SceneManager.LoadScene(GlobalVariables.sceneToLoad);
        }
    }
}
