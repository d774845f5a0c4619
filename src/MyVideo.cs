/*
 * Shows one lock image per list entry unless the PlayerPrefs key lock plus that index equals 1,
 * and hides all of them when Constant.ShowVideo is false. A video button clears that lock once the
 * reward event fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyVideo : MonoBehaviour
{
    public List<GameObject> lockimgs;
    void Start()
    {
        for (int i = 0; i < lockimgs.Count; i++)
        {
            if (PlayerPrefs.GetInt("lock" + i) == 1)
            {
                lockimgs[i].SetActive(false);
            }
            else
            {
                lockimgs[i].SetActive(true);
            }
            if (Constant.ShowVideo == false)
                lockimgs[i].SetActive(false);
        }
        
    }

    /// <summary>
    /// Removes every earlier reward listener so that only this index is unlocked when the reward
    /// fires; num must be a valid index into lockimgs.
    /// </summary>
    public void lockVideoBtn(int num)
    {
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(() => {
            lockimgs[num].SetActive(false);
            PlayerPrefs.SetInt("lock"+ num, 1);
        });
        Constant.instance.openVideo();
    }
}
