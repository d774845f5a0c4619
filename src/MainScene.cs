/*
 * Runs the main menu. It starts menu music and hides the rate button once alreadyRated is stored
 * as 1. It also handles the buttons for going to ChooseRoom, restarting music and quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainScene : MonoBehaviour
{
    public GameObject exitDialog;
    public GameObject rateBtn;



    public GameObject Tutorial;
    public GameObject settings;


    public bool crossOfferwallOpened = false;
    
    void Start()
    {
        SoundManager.Instance.Play_MenuMusic();
        if(PlayerPrefs.GetInt("alreadyRated") == 1)
        {
            hideRateBtn();
        }
    }



    void Update()
    {


     

    }

    public void GoToChooseRoomScene()
    {
        SceneManager.LoadScene("ChooseRoom");
        SoundManager.Instance.Play_ButtonClick();

    }


    public void startMusic()
    {
        // Music restarts only when the MusicOnOff image is disabled, so that image's visibility
        // stands for the music state.
        if (!GameObject.Find("MusicOnOff").GetComponent<Image>().enabled)
        {
            SoundManager.Instance.Play_MenuMusic();
        }
    }

    public void exitGame()
    {
        Application.Quit();
    }

    public void hideRateBtn()
    {
        rateBtn.active = false;
    }


  

}
