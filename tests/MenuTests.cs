/*
 * Drives the main menu and the room list through fresh games from Play.Run, each on a sales
 * channel (HUAWEI unless one is named), then checks the printed log and what GameObject.Find can
 * still reach. Static state such as Engine.quit and the saved PlayerPrefs is read after a run, and
 * Sdk.paid is switched on around one run to take the paid path.
 */
using System.IO;
using BigGustave;
using ChannelSdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Six seconds carry the game past the intro and splash to the main menu, the click opens the
    /// room list, and the short wait lets that scene come up.
    /// </summary>
    const string ToRooms = "wait 6\nclick Canvas/Play\nwait 0.1";

    [Fact]
    public void ChannelButtonsShowByChannel()
    {
        Play.Run(ToRooms);
        Assert.NotNull(GameObject.Find("Canvas/libao"));
        Play.Run("wait 6");
        foreach (var button in new[] { "moregame", "close", "yinsi", "gonggao", "kefu" })
            Assert.Null(GameObject.Find(button));

        // OPPO shows four of the channel buttons but not kefu; VIVO shows kefu without moregame,
        // and each channel writes its own contact line into kefu/Text.
        Play.Run("wait 6", "OPPO");
        foreach (var button in new[] { "moregame", "close", "yinsi", "gonggao" })
            Assert.NotNull(GameObject.Find(button));
        Assert.Null(GameObject.Find("kefu"));

        Play.Run("wait 6", "VIVO");
        Assert.Null(GameObject.Find("moregame"));
        Assert.Equal("客服QQ：10000002", GameObject.Find("kefu/Text").GetComponent<Text>().text);
        Play.Run("wait 6", "OPPO_YINGYONG");
        Assert.Equal("客服QQ：10000001", GameObject.Find("kefu/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void ChannelButtonsReachTheSdkAndExitEndsTheGame()
    {
        // Each click shows up as its SDK line in click order, and close ends with the SDK exit
        // followed by the application's quit, which also sets Engine.quit.
        var output = Play.Run("wait 6\nclick moregame\nclick yinsi\nclick close\nwait 1", "OPPO");
        Assert.EndsWith("[sdk] more games page\n[sdk] privacy page\n[sdk] exit\n[app] quit\n", output);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AdsShowOnTheMenuAndTheRoomList()
    {
        var output = Play.Run(ToRooms);
        Assert.Contains("[scene] MainScene\n[audio] play MenuMusic\n[ad] full-screen video\n", output);
        Assert.Contains("[ad] interstitial 0\n", output.Substring(output.IndexOf("[scene] ChooseRoom")));
    }

    [Fact]
    public void RoomListShowsThumbnailsOpensRoomOneAndGoesBack()
    {
        var output = Play.Run(ToRooms);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimePlaying"));
        Assert.True(SoundManager.Instance.menuMusic.isPlaying);
        Assert.False(SoundManager.Instance.gameplayMusic.isPlaying);

        // The data folder is chosen before the run, so the preference and the 320 by 180 room1.png
        // written here are what the game finds; room2 has no picture and keeps its placeholder.
        var data = Play.NewData();
        Play.UseData(data);
        PlayerPrefs.SetInt("FirstTimePlaying", 1);
        File.WriteAllBytes(Path.Combine(data, "room1.png"), PngBuilder.Create(320, 180, true).Save());
        output = Play.Run(ToRooms + "\nclick room2\nclick room1\nwait 0.1", data: data);
        Assert.Null(GameObject.Find("room1/placeholder"));
        Assert.Equal(320, GameObject.Find("room1").GetComponent<Image>().sprite.rect.width);
        Assert.NotNull(GameObject.Find("room2/placeholder"));
        Assert.EndsWith("[audio] stop MenuMusic\n[anim] AnimationHolder TransitionShow\n", output);

        Assert.EndsWith("[scene] MainScene\n", Play.Run(ToRooms + "\nclick Canvas/Back"));
        Assert.EndsWith("[scene] MainScene\n", Play.Run(ToRooms + "\nkey Escape"));
    }

    [Fact]
    public void UnlockAllIsSoldOnHuaweiAndFreeElsewhere()
    {
        var output = Play.Run(ToRooms + "\nclick libao\nclick room2");
        Assert.EndsWith("[pay] product 0: unpaid\n", output);
        Assert.NotNull(GameObject.Find("room2/lock1"));
        Assert.NotNull(GameObject.Find("Canvas/libao"));

        // Sdk.paid is static, so finally puts it back even if the run throws, leaving later tests
        // on the unpaid path.
        Sdk.paid = true;
        try
        {
            Play.Run(ToRooms + "\nclick libao");
        }
        finally
        {
            Sdk.paid = false;
        }
        Assert.Null(GameObject.Find("room2/lock1"));
        Assert.Null(GameObject.Find("Canvas/libao"));
        Assert.Equal(1, PlayerPrefs.GetInt("lockall"));

        output = Play.Run(ToRooms + "\nclick room2", "OPPO");
        Assert.Null(GameObject.Find("room4/lock3"));
        Assert.EndsWith("[anim] AnimationHolder TransitionShow\n", output);
    }

    [Fact]
    public void RoomOneGoesThroughTheTransitionToGameplay()
    {
        // The stub animator fires a clip's event half a second after it starts, so at 0.4 seconds
        // the log still ends on TransitionShow; by 1.5 seconds TransitionScene has loaded with
        // room1 chosen, and by 1.7 Gameplay has followed.
        var output = Play.Run(ToRooms + "\nclick room1\nwait 0.4");
        Assert.EndsWith("[anim] AnimationHolder TransitionShow\n", output);
        output = Play.Run(ToRooms + "\nclick room1\nwait 0.6\nwait 0.9");
        Assert.EndsWith("[scene] TransitionScene\n", output);
        Assert.Equal("room1", GlobalVariables.loadedRoom);
        Assert.Contains("[scene] TransitionScene\n[scene] Gameplay", Play.Run(ToRooms + "\nclick room1\nwait 1.7"));
    }
}
