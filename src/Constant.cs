/*
 * Holds the channel set when the game starts and passes each ad, payment, more-games, privacy and
 * exit request straight to the matching Sdk call. Awake stores the instance in a static field and
 * keeps the object through scene loads, so that field outlives the first scene.
 */
using ChannelSdk;
using UnityEngine;
using UnityEngine.Events;

public class Constant : MonoBehaviour
{
    public enum QuDaoType
    {
        HUAWEI,
        OPPO,
        OPPO_YINGYONG,
        VIVO
    }

    public static Constant instance;
    public static bool ShowVideo = true;

    public QuDaoType qudao;
    public UnityEvent videoRewarded = new UnityEvent();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void jumpGame()
    {
        Sdk.ShowMoreGames();
    }

    public void exit()
    {
        Sdk.Exit();
    }

    public void clickYS()
    {
        Sdk.ShowPrivacyPolicy();
    }

    public void openFullVideo()
    {
        Sdk.ShowFullScreenVideo();
    }

    public void openInsert(int id)
    {
        Sdk.ShowInterstitial(id);
    }

    public void openVideo()
    {
        Sdk.ShowRewardedVideo();
    }

    public void pay(int id)
    {
        Sdk.Pay(id);
    }

    public void budan()
    {
        Sdk.FinishOpenOrders();
    }
}
