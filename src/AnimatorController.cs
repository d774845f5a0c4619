/*
 * Exposes one public method that replaces the current scene with the scene named TransitionScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animatorController : MonoBehaviour
{    
    public void GoNextScene()
    {
        SceneManager.LoadScene("TransitionScene");
    }
}
