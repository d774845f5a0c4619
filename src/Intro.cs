/*
 * Shows the intro scene for three seconds, then loads the Splash scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Splash");
    }
  
}
