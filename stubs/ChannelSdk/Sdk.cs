// Stand-in for the per-channel SDK (ads, payment, more-games page, privacy page, exit): nothing is
// shown or charged. It prints what it would show and answers as the SDK does, through SendMessage
// to the game's object named RewardNode.
using System;
using UnityEngine;

namespace ChannelSdk
{
    public static class Sdk
    {
        // Payment answers unpaid; only the tests set this.
        public static bool paid;

        public static void ShowInterstitial(int id) => Console.WriteLine($"[ad] interstitial {id}");
        public static void ShowFullScreenVideo() => Console.WriteLine("[ad] full-screen video");

        public static void ShowRewardedVideo()
        {
            Console.WriteLine("[ad] rewarded video watched");
            GameObject.Find("RewardNode").SendMessage("RewardSuccess");
        }

        public static void Pay(int productId)
        {
            Console.WriteLine($"[pay] product {productId}: " + (paid ? "paid" : "unpaid"));
            if (paid) GameObject.Find("RewardNode").SendMessage("buySuccess");
        }

        public static void FinishOpenOrders() => Console.WriteLine("[pay] no unfinished orders");
        public static void ShowMoreGames() => Console.WriteLine("[sdk] more games page");
        public static void ShowPrivacyPolicy() => Console.WriteLine("[sdk] privacy page");

        public static void Exit()
        {
            Console.WriteLine("[sdk] exit");
            Application.Quit();
        }
    }
}
