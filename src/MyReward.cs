/*
 * Hides the four lock overlays at start on every qudao value except one. On that one channel the
 * overlays stay until the lockall key reads 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyReward : MonoBehaviour
{
    public GameObject lockall, lock1, lock2, lock3;
    void Start()
    {
        if (Constant.instance.qudao != Constant.QuDaoType.HUAWEI)
        {
            hidelocks();
            return;
        }

        if (PlayerPrefs.GetInt("lockall")==1)
        {
            hidelocks();
        }
        
    }

    /// <summary>
    /// This also writes lockall as 1, so on any channel the other rooms in ChooseRoomController,
    /// which reads the same key, become usable on later visits.
    /// </summary>
    public void hidelocks()
    {
        lock1.SetActive(false);
        lock2.SetActive(false);
        lock3.SetActive(false);

        lockall.SetActive(false);
        PlayerPrefs.SetInt("lockall", 1);
    }

    public void lockAllBuy()
    {
        // Only starts a purchase with the argument 0; nothing here unlocks the rooms.
        Constant.instance.pay(0);
    }

}
