/*
 * Drives the room-selection screen. On start it records the scene name, wipes saved room data on
 * the first launch and switches from gameplay music to menu music. It then shows each room
 * button's saved PNG snapshot, or that button's placeholder child. LoadRoom checks the lockall
 * flag for rooms other than room1, stores the chosen room and the Gameplay target in
 * GlobalVariables, and plays a transition animation. Button GameObject names serve both as
 * PlayerPrefs keys and as file names under persistentDataPath, so renaming a button cuts it off
 * from its saved data.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class ChooseRoomController : MonoBehaviour
{
    public List<GameObject> roomBtns;
    public Sprite defRoomSprite;
    public GameObject bckBtn;
    void Start()
    {
        GlobalVariables.lastLoadedScene = "ChooseRoom";
        // GetInt returns 0 for a missing key, so a fresh install counts as the first run.
        int firstTimePlaying = PlayerPrefs.GetInt("FirstTimePlaying");

        if(firstTimePlaying==0)
        {
            firstTimePlaying = 1;
            // Every room's keys and snapshot files are cleared before the flag is set to 1, so
            // later launches skip this reset.
            resetGame();
            PlayerPrefs.SetInt("FirstTimePlaying", firstTimePlaying);
        }

        SoundManager.Instance.Stop_GameplayMusic();
        SoundManager.Instance.Play_MenuMusic();

        foreach (var item in roomBtns)
        {
            // Child 0 of each button marks an empty room: it is shown when no snapshot file exists
            // and hidden when one is loaded.
            if (!File.Exists(Application.persistentDataPath +"/"+ item.name + ".png"))
            {
                Debug.Log("B");
                item.transform.GetChild(0).gameObject.active = true;
            }
            else
            {
                Debug.Log("SLIKA POSTOJI");
                item.transform.GetChild(0).gameObject.active = false;

                byte[] FileData = File.ReadAllBytes(Application.persistentDataPath + "//" + item.name + ".png");

                // The 1x1 size is only a starting point; LoadImage resizes the texture to match
                // the decoded image.
                Texture2D loadedTex = new Texture2D(1, 1);//ovde se inicijalizuju parametri za texturu
                loadedTex.LoadImage(FileData);
                // The sprite covers the whole texture, with its pivot at the centre.
                Sprite loadedSprite = Sprite.Create(loadedTex, new Rect(0, 0, loadedTex.width, loadedTex.height), new Vector2(0.5f, 0.5f));

                item.GetComponent<Image>().sprite = loadedSprite;
            }


        }

    }

    private void Update()
    {
        // Escape, which Unity also reports for the Android back key, fires the back button's own
        // click handlers, so both paths behave the same.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            bckBtn.GetComponent<Button>().onClick.Invoke();
        }
    }

    public void LoadRoom(GameObject g)
    {
        // Rooms other than room1 do nothing when clicked until the lockall flag equals 1.
        if(g.name!="room1")
        {
            if(PlayerPrefs.GetInt("lockall")!=1)
                return;
        }
        // A first visit creates an empty-string entry for the room; both branches then set the
        // same loaded room and Gameplay target.
        if (!PlayerPrefs.HasKey(g.name))
        {
            PlayerPrefs.SetString(g.name, string.Empty);//prazan string koji ce se generisati ako ga nema
            GlobalVariables.loadedRoom = g.name;
            GlobalVariables.sceneToLoad = "Gameplay";
        }                   
        else
        {
            GlobalVariables.loadedRoom = g.name;
            GlobalVariables.sceneToLoad = "Gameplay";
        }

        SoundManager.Instance.Stop_MenuMusic();
        // No scene is loaded here; the TransitionShow state is played on the object at this path,
        // and Find returns null if that object does not exist.
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");

    }

    public void GoBackToMenu()
    {
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// For every button, clears the room entry and its Floor, Wall and Ceiling entries, deletes the
    /// snapshot, and restores the default sprite and the empty-room marker.
    /// </summary>
    public void resetGame()
    {
        foreach (var roomBtn in roomBtns)
        {
            PlayerPrefs.SetString(roomBtn.name, string.Empty);
            roomBtn.GetComponent<Image>().sprite = defRoomSprite;
            // File.Delete does not throw when the file is absent, so rooms without a snapshot are
            // handled.
            File.Delete(Application.persistentDataPath + "//" + roomBtn.name + ".png");
            roomBtn.transform.GetChild(0).gameObject.active = true;
            PlayerPrefs.SetString(roomBtn.name + "Floor", string.Empty);
            PlayerPrefs.SetString(roomBtn.name + "Wall", string.Empty);
            PlayerPrefs.SetString(roomBtn.name + "Ceiling", string.Empty);
        }
        PlayerPrefs.Save(); //prisilno cuvanje
    }
}
