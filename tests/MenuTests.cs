/*
 * Starts the program on the main menu and works its screens through host click, load and wait
 * lines. It covers music and screen logging at start, the play flow through a loading screen, the
 * store links, and the level list with its selection and unlock controls. Results are read from
 * the scene name, found objects, PlayerPrefs and the printed log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MenuOpensWithItsMusicAndLogsTheScreen()
    {
        Host.Start();
        Assert.Equal("Main Menu", Engine.scene);
        Assert.True(Obj("MainMenu").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("Screen logged: Main Menu", Printed);
    }

    [Theory, InlineData(0, true), InlineData(1, false)]
    public void PlayShowsLoadingThenLoadsCarSelection(int adsOff, bool adLoaded)
    {
        // With isAdsoff 0, BlackPanel shows and an ad loads before Car Selection; with 1, neither
        // happens. The scene has not changed one second after Play, but it has by 2.1 seconds.
        PlayerPrefs.SetInt("isAdsoff", adsOff);
        Host.Start();
        Run("click PlayFun", "wait 1");
        Assert.True(Shown("Loading"));
        Assert.Equal("Main Menu", Engine.scene);
        Run("wait 0.6");
        Assert.Equal(adLoaded, Shown("BlackPanel"));
        Assert.Equal(adLoaded, Printed.Contains("Ad loaded"));
        Run("wait 0.5");
        Assert.Equal("Car Selection", Engine.scene);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStoreAndRateUsIsStored()
    {
        Host.Start();
        Run("click MoreGames", "click RateUs");
        Assert.Contains("Open URL: https://store.example/apps/developer?id=ExampleGames", Printed);
        Assert.Contains("Open URL: https://store.example/apps/details?id=com.example.constructionsim", Printed);
        Assert.Equal(1, Pref("RateUs"));
    }

    [Fact]
    public void LevelListShowsPointsAndEnablesButtonsUpToTheUnlockedLevel()
    {
        // UnlockedLevel 2 enables the buttons for Level 0 to Level 2 and leaves Level 3 disabled.
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        PlayerPrefs.SetInt("Points", 600);
        Host.Start();
        Run("load Level Selection");
        Assert.Equal("600", Obj("Points").GetComponent<Text>().text);
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Obj("Level " + i).GetComponent<Button>().interactable));
    }

    [Fact]
    public void ChoosingALevelMarksItAndPlayLoadsGamePlayWhileBackLoadsCarSelection()
    {
        Host.Start();
        // Choosing level 0 and then level 3 leaves a single Marker, under Level 3, and stores 3 as
        // CurentLevel.
        Run("load Level Selection", "click PlayLevel 0", "click PlayLevel 3");
        Assert.Equal(3, Pref("CurentLevel"));
        Assert.True(Obj("Play").GetComponent<Button>().interactable);
        Assert.Equal("Level 3", Assert.Single(Engine.Objects, g => g.name == "Marker").transform.parent.name);
        Run("click PlayFun");
        Assert.Equal("Game Play", Engine.scene);
        Run("load Level Selection", "click BackFun");
        Assert.Equal("Car Selection", Engine.scene);
    }

    [Fact]
    public void UnlockByRewardedAdRaisesTheUnlockedLevelAndNoLeavesItAsItIs()
    {
        // With no UnlockedLevel stored, it reads 0. UnlockNO leaves it there, and UnlockYes plays
        // a rewarded ad and raises it by one.
        Host.Start();
        Run("load Level Selection", "click UnlockLevelOpen");
        Assert.True(Shown("UnlockPanel"));
        Run("click UnlockNO");
        Assert.False(Shown("UnlockPanel"));
        Assert.Equal(0, Pref("UnlockedLevel"));
        Run("click UnlockLevelOpen", "click UnlockYes");
        Assert.False(Shown("UnlockPanel"));
        Assert.Contains("Ad shown: rewardedVideo", Printed);
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.True(Obj("Level 1").GetComponent<Button>().interactable);

        // At 14, the last level, UnlockYes leaves the value unchanged and nothing throws.
        PlayerPrefs.SetInt("UnlockedLevel", 14);
        Run("load Level Selection", "click UnlockYes", "load Level Selection");
        Assert.Equal(14, Pref("UnlockedLevel"));
        Assert.DoesNotContain("Exception", Printed);
    }
}
