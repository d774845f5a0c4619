/*
 * Checks the start of the game from fresh runs: the intro's timing and the main menu's music,
 * play, exit and rate buttons, read from the log and the objects left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroWaitsThreeSecondsThenSplashLoadsTheMainMenu()
    {
        // The splash loads only after three seconds, not by 2.9 yet by 3.1, and two more seconds
        // reach the main menu with its music.
        Assert.DoesNotContain("[scene] Splash", Play.Run("wait 2.9"));
        var output = Play.Run("wait 3.1\nwait 2");
        Assert.Contains("[scene] Splash", output);
        Assert.Contains("[scene] MainScene\n[audio] play MenuMusic\n", output);
        Assert.Equal("MainScene", Engine.scene);
    }

    [Fact]
    public void MainMenuSwitchesMusicOpensTheRoomListAndQuits()
    {
        var output = Play.Run("wait 6\nclick Canvas/Music");
        Assert.EndsWith("[audio] stop MenuMusic\n", output);
        // The first Music click stops the music and enables MusicOnOff; a second click plays it
        // again.
        Assert.True(GameObject.Find("Canvas/Music/MusicOnOff").GetComponent<Image>().enabled);
        Assert.EndsWith("[audio] play MenuMusic\n", Play.Run("wait 6\nclick Canvas/Music\nclick Canvas/Music"));

        output = Play.Run("wait 6\nclick Canvas/Play");
        Assert.Contains("[audio] play ButtonClick\n[scene] ChooseRoom", output);

        Assert.EndsWith("[app] quit\n", Play.Run("wait 6\nclick Canvas/Exit\nclick ExitDialog/Yes\nwait 1"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateButtonHidesWhenTappedAndStaysHiddenOnceRated()
    {
        // A tapped Rate button goes for that run only; saving alreadyRated as 1 before the start
        // keeps it hidden.
        Play.Run("wait 6\nclick Canvas/Rate");
        Assert.Null(GameObject.Find("Canvas/Rate"));
        Play.Run("wait 6");
        Assert.NotNull(GameObject.Find("Canvas/Rate"));

        var data = Play.NewData();
        Play.UseData(data);
        PlayerPrefs.SetInt("alreadyRated", 1);
        Play.Run("wait 6", data: data);
        Assert.Null(GameObject.Find("Canvas/Rate"));
    }
}
