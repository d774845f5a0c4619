/*
 * Plays and stops three AudioSources wired by the scene; Awake publishes the instance and keeps it
 * across scenes. The Play_ music methods skip Play while a track is playing so it is not
 * restarted; the click always restarts.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public static int musicOn = 1;

    public AudioSource menuMusic;
    public AudioSource gameplayMusic;
    public AudioSource buttonClick;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Play_MenuMusic()
    {
        if (!menuMusic.isPlaying)
            menuMusic.Play();
    }

    public void Stop_MenuMusic()
    {
        menuMusic.Stop();
    }

    public void Play_GameplayMusic()
    {
        if (!gameplayMusic.isPlaying)
            gameplayMusic.Play();
    }

    public void Stop_GameplayMusic()
    {
        gameplayMusic.Stop();
    }

    public void Play_ButtonClick()
    {
        buttonClick.Play();
    }
}
