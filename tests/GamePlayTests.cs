/*
 * Drives the "Game Play" scene through the host with scripted click, wait and load lines, then
 * checks found objects, GameManager fields, Time.timeScale, AudioListener.volume, PlayerPrefs and
 * the printed log. Each test starts with Level, which stores the index under CurentLevel and calls
 * Host.Start again. A later Level call in the same test therefore begins a new run on the same
 * PlayerPrefs file. Printed keeps growing across those runs, so counts such as Loads include every
 * earlier load in the test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : HostTest
{
    /// <summary>
    /// The label shows minutes and unpadded whole seconds, so 9.2 seconds left reads "0:9".
    /// </summary>
    static string TimerText => GameManager.Instance.timertxt.text;
    /// <summary>
    /// Counts the "Scene: &lt;name&gt;" lines logged since the test began, which shows whether a
    /// click reloaded the scene or left it alone.
    /// </summary>
    int Loads(string scene) => Regex.Matches(Printed, "Scene: " + scene).Count;

    [Fact]
    public void EachLevelStartsWithItsVehiclesCameraArrowTimerAndTask()
    {
        // Expected player vehicle for each level index from 0 to 14; the camera's playerCar must
        // be a clone of it.
        string[] player = { "Crane", "Crane", "Truck", "Digger", "Digger", "Truck", "ForkLift", "Roller", "Truck", "ForkLift", "L11Truck", "Roller", "Digger", "Truck", "Digger" };
        // A second vehicle that must also be present, or null where the level has none.
        string[] other = { "L1Truck", "Truck", null, null, "Truck", null, null, null, null, "L10Truck", null, null, null, null, null };
        for (int n = 0; n < 15; n++)
        {
            Level(n);
            GameManager gm = GameManager.Instance;
            // Level n must activate child n of the levels root.
            Assert.True(gm.levels.GetChild(n).gameObject.activeInHierarchy);
            Assert.Equal(player[n] + "(Clone)", Obj("Camera").GetComponent<RCC_Camera>().playerCar.name);
            Assert.True(other[n] == null || Shown(other[n] + "(Clone)"));
            // The countdown starts at this level's entry in LevelTimes.
            Assert.Equal(gm.LevelTimes[n], gm.Timer);
            Assert.True(Shown("TaskPanel"));
            // TaskPanel shows at start, and TutorialsOff hides it.
            Run("click TutorialsOff");
            Assert.False(Shown("TaskPanel"));
            // Level 5 has no start target in LookAt; every other level aims at a shown object of its own.
            Transform target = LookAt.instance.target;
            if (n == 5) continue;
            Assert.True(target.gameObject.activeInHierarchy, "level " + n);
            while (target.parent != gm.levels) target = target.parent;
            Assert.Equal("Level " + n, target.name);
        }
        // The log is checked once, after all fifteen loads, so an exception in any level fails the
        // test.
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void CountdownTurnsRedOffersExtraTimeOnceThenEndsTheGame()
    {
        Level(2);
        Run("wait 1");
        Assert.Equal("2:19", TimerText);
        Assert.NotEqual(Color.red, GameManager.Instance.timertxt.color);
        // Setting Timer jumps ahead; with 9.2 seconds left the label is red, while at 2:19 it was
        // not.
        GameManager.Instance.Timer = 9.2f;
        Run("wait 0");
        Assert.Equal("0:9", TimerText);
        Assert.Equal(Color.red, GameManager.Instance.timertxt.color);
        // The first expiry does not end the game: it pauses time, mutes audio and offers
        // ExtraTimePanel.
        GameManager.Instance.Timer = 0.01f;
        Run("wait 0");
        Assert.Equal("0:0", TimerText);
        Assert.True(Shown("ExtraTimePanel"));
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Run("click ExtraTimeYes");
        // ExtraTimeYes gives about 30 seconds, checked to one decimal place, and restores time and
        // sound to 1.
        Assert.Equal(30f, GameManager.Instance.Timer, 1);
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        // A second expiry makes no offer and goes straight to GameOver.
        GameManager.Instance.Timer = 0.01f;
        Run("wait 0");
        Assert.False(Shown("ExtraTimePanel"));
        Assert.True(Shown("GameOver"));

        // A new run offers extra time again; declining it ends the game with time still stopped.
        Level(3);
        GameManager.Instance.Timer = 0.01f;
        Run("wait 0", "click ExtraTimeNo");
        Assert.False(Shown("ExtraTimePanel"));
        Assert.True(Shown("GameOver"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        Level(1);
        // Pause sets both time and volume to 0, and Resume sets both back to 1.
        Run("click Pause");
        Assert.True(Shown("PausePanel"));
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Run("click Resume");
        Assert.False(Shown("PausePanel"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        // Restart shows Loading first; one second later Game Play has loaded a second time and,
        // with ads on, an ad was loaded.
        Run("click Restart", "wait 1");
        Assert.True(Shown("Loading"));
        Run("wait 1");
        Assert.Equal(2, Loads("Game Play"));
        Assert.Contains("Ad loaded", Printed);
        // Only the first restart loads an ad. Neither the restart with isAdsoff 1 nor the menu
        // trip after it is set back to 0 loads another, as the final Single check shows.
        PlayerPrefs.SetInt("isAdsoff", 1);
        Run("click Restart", "wait 2");
        Assert.Equal(3, Loads("Game Play"));
        PlayerPrefs.SetInt("isAdsoff", 0);
        Run("click Menu", "wait 2");
        Assert.Equal("Main Menu", Engine.scene);
        Assert.Single(Regex.Matches(Printed, "Ad loaded"));
    }

    [Fact]
    public void SkipOpensClosesAndAdvancesButNotPastTheLastLevel()
    {
        Level(3);
        Run("click SkipOpen");
        Assert.True(Shown("SkipPanel"));
        // The skip panel slows time to 0.001 instead of stopping it, and it mutes sound.
        Assert.Equal((0.001f, 0f), (Time.timeScale, AudioListener.volume));
        Run("click SkipClose");
        Assert.False(Shown("SkipPanel"));
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        // SkipYes shows a rewarded video, moves CurentLevel from 3 to 4 and shows Level 4, but
        // UnlockedLevel stays at 1.
        Run("click SkipYes");
        Assert.Contains("Ad shown: rewardedVideo", Printed);
        Assert.Equal((4, 1), (Pref("CurentLevel"), Pref("UnlockedLevel")));
        Assert.True(Shown("Level 4"));

        // On level 14, the last, the Skip button is hidden, and SkipYes leaves CurentLevel at 14.
        Level(14);
        Assert.False(Shown("Skip"));
        Run("click SkipYes");
        Assert.Equal((14, 1), (Pref("CurentLevel"), Pref("UnlockedLevel")));
    }

    [Fact]
    public void LevelCompleteAddsPointsUnlocksShowsEarningsAndAdvances()
    {
        // RateUs 1 keeps the rate prompt away, and UnlockedLevel 1 makes level 1 the highest
        // unlocked level, so completing it unlocks level 2.
        PlayerPrefs.SetInt("RateUs", 1);
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Level(1);
        // The countdown runs out behind the level-up panel, which still advances.
        GameManager.Instance.Timer = 3;
        Run("click LevelCompletefunction");
        Assert.Equal((400, 2), (Pref("Points"), Pref("UnlockedLevel")));
        Assert.True(Shown("Next"));
        Assert.Equal("Your Earnings: 400", Obj("Earnings").GetComponent<Text>().text);
        // TwoXEarning raises the shown earnings from 400 to 600.
        Run("click TwoXEarning");
        Assert.Equal("Your Earnings: 600", Obj("Earnings").GetComponent<Text>().text);
        // Five seconds on, CurentLevel has moved to 2, and two seconds later level 2 is showing.
        Run("wait 5");
        Assert.Equal(2, Pref("CurentLevel"));
        Run("wait 2");
        Assert.True(Shown("Level 2"));

        // Replaying below the highest unlocked level unlocks nothing; the last level stays put.
        Level(14);
        // Records the load count, which shows that completing the last level loads nothing new
        // within seven seconds.
        int loads = Loads("Game Play");
        Run("click LevelCompletefunction", "wait 7");
        // Points rise from 400 to 800, but UnlockedLevel stays at 2.
        Assert.Equal((800, 2), (Pref("Points"), Pref("UnlockedLevel")));
        Assert.True(Shown("LevelUp"));
        Assert.False(Shown("Next"));
        Assert.Equal(14, Pref("CurentLevel"));
        Assert.Equal(loads, Loads("Game Play"));
    }

    [Fact]
    public void RateUsPromptFollowsLevels0369UntilRated()
    {
        // No RateUs key is stored here, so completing level 0 shows the prompt instead of LevelUp
        // and holds time at 0.001.
        Level(0);
        Run("click LevelCompletefunction");
        Assert.True(Shown("RateUs1"));
        Assert.False(Shown("LevelUp"));
        Assert.Equal(0.001f, Time.timeScale);
        // Declining both prompts shows LevelUp but still stores no RateUs key, so the prompt can
        // come back.
        Run("click RateUS1NO", "click RateUS3NO");
        Assert.True(Shown("LevelUp"));
        Assert.False(PlayerPrefs.HasKey("RateUs"));

        Level(1);
        Run("click LevelCompletefunction");
        Assert.False(Shown("RateUs1"));
        Assert.True(Shown("LevelUp"));

        // Accepting leads through RateUs2 to the store page and stores RateUs as 1.
        Level(3);
        Run("click LevelCompletefunction", "click RateUS1OK");
        Assert.True(Shown("RateUs2"));
        Run("click RateUsBtnFun", "click RateUS2OK");
        Assert.Contains("Open URL: https://store.example/apps/details?id=com.example.constructionsim", Printed);
        Assert.True(Shown("LevelUp"));
        Assert.Equal(1, Pref("RateUs"));

        // The RateUs value stored above keeps the prompt from showing after level 6.
        Level(6);
        Run("click LevelCompletefunction");
        Assert.False(Shown("RateUs1"));
        Assert.True(Shown("LevelUp"));
    }

    [Fact]
    public void ControlTypeChoosesButtonsOrSteeringWheel()
    {
        Level(2);
        // The controls panel stops time. Type 2 turns on wheel steering, turns off accelerometer
        // steering and resumes time, and type 1 turns wheel steering back off.
        Run("click UseControls");
        Assert.True(Shown("ControlsPanel"));
        Assert.Equal(0f, Time.timeScale);
        Run("click UseControlType 2");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.Equal(1f, Time.timeScale);
        Run("click UseControlType 1");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
    }
}
