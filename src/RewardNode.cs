/*
 * Calls budan at start and survives scene loads; RewardSuccess fires the shared videoRewarded
 * event, and buySuccess stores lockall.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RewardNode : MonoBehaviour
{
    void Start()
    {
        Constant.instance.budan();
        DontDestroyOnLoad(this);
    }

    public void RewardSuccess()
    {
        Constant.instance.videoRewarded.Invoke();

    }

    public void buySuccess()
    {
        PlayerPrefs.SetInt("lockall", 1);
        // Needs an object named Canvas with a MyReward component in the current scene, or this
        // line throws.
        GameObject.Find("Canvas").GetComponent<MyReward>().hidelocks();
    }

}
