/*
 * Launches the main menu with preset preferences and checks its panels, saved values and outgoing
 * actions through Play and the text screen. The volume, scene choice, snow unlock, store
 * purchases, rating, privacy and rewarded video are covered. Prefs reads the saved preference file
 * so tests can check what was written to disk. Launch starts from the given preferences only,
 * while Relaunch keeps what the previous run saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 10: the main menu.</summary>
public class MainMenuTests
{
    /// <summary>
    /// Reads the preference file the game writes under the persistent data path, to check values
    /// that reached disk.
    /// </summary>
    static string Prefs() { return File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")); }

    [Fact]
    public void MenuShowsScoreXpAndKeepsTheVolume()
    {
        // Volume 40 must come out as 0.4 and the screen must be landscape-left. Sliding to 55 sets
        // 0.55 and writes volume=55 to disk.
        var game = Play.Launch(null, "Score=700", "XP=30", "volume=40", "Policy=2");
        var screen = game.Screen();
        Assert.Contains("Score: 700", screen);
        Assert.Contains("XP: 30", screen);
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Contains("Volume = 55", game.Run("press Settings", "slide Volume 55"));
        Assert.Equal(0.55f, AudioListener.volume);
        Assert.Contains("volume=55", Prefs());
        // A fresh Launch drops the saved 55, so the default volume of 1 shows.
        Play.Launch();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void NextShowsTheSceneChoiceAndUnlocksSnowAt1500()
    {
        // Snow unlocks at a score of 1500, not 1499, and the unlock is saved as Snow=1.
        var screen = Play.Launch(null, "Score=1499").Run("press Next");
        Assert.Contains("Panel title: SELECT SCENE", screen);
        Assert.Contains("<Snow lock>", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("Snow"));
        screen = Play.Launch(null, "Score=1500").Run("press Next");
        Assert.DoesNotContain("<Snow lock>", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Snow"));
    }

    [Fact]
    public void SceneChoiceSavesTheSceneAndOpensTheMapOnlyWhenUnlocked()
    {
        var game = Play.Launch();
        // Pressing a locked Snow keeps the menu open with Scene still 0. Forest saves Scene 1, and
        // an unlocked Snow saves 2.
        Assert.StartsWith("== MainMenu ==", game.Run("press Next", "press Snow"));
        Assert.Equal(0, PlayerPrefs.GetInt("Scene"));
        Assert.StartsWith("== LevelSelection ==", game.Run("press Forest"));
        Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
        game = Play.Launch(null, "Snow=1");
        Assert.StartsWith("== LevelSelection ==", game.Run("press Next", "press Snow"));
        Assert.Equal(2, PlayerPrefs.GetInt("Scene"));
    }

    [Fact]
    public void NavigationAndSettingsSwitchThePanels()
    {
        var game = Play.Launch(null, "Policy=2");
        var screen = game.Run("press Next", "press Home");
        Assert.Contains("[Next]", screen);
        Assert.DoesNotContain("[Forest]", screen);
        // Calling Navigation with "scene" from code must open the scene choice by the next frame.
        Play.Find<MainMenuHandler>("Menu").Navigation("scene");
        Assert.Contains("[Forest]", game.Run("wait 0"));
        screen = game.Run("press Store", "press Leave store");
        Assert.DoesNotContain("[Buy]", screen);
        Assert.DoesNotContain("Clip:", screen);
        Assert.Contains("[Next]", screen);
        Assert.Contains("Volume = 100", game.Run("press Settings"));
        Assert.DoesNotContain("Volume", game.Run("press Back"));
    }

    [Fact]
    public void ExitAsksForARatingUntilRatedThenQuits()
    {
        var game = Play.Launch(null, "Policy=2");
        // Exit asks for a rating first; Later moves to the exit prompt and Stay closes it.
        Assert.Contains("[Rate]", game.Run("press Exit"));
        var screen = game.Run("press Later");
        Assert.Contains("[Exit now]", screen);
        Assert.DoesNotContain("[Exit now]", game.Run("press Stay"));
        // Rating opens the store page and sets RATEDone to 1. After that, Exit goes straight to
        // Exit now, which quits and logs Exit as the last line.
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.huntinggame", game.Run("press Exit", "press Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("RATEDone"));
        Assert.Contains("[Exit now]", game.Run("press Exit"));
        game.Run("press Exit now");
        Assert.True(game.Quit);
        Assert.EndsWith("Exit" + System.Environment.NewLine, File.ReadAllText(Path.Combine(Application.persistentDataPath, "Player.log")));
    }

    [Fact]
    public void WatchingTheRewardedVideoAdds500()
    {
        // The rewarded video adds 500 (300 becomes 800) and saves the new score.
        Assert.Contains("Score: 800", Play.Launch(null, "Score=300").Run("press Watch video"));
        Assert.Contains("Score=800", Prefs());
    }

    [Fact]
    public void PrivacyPromptShowsUntilAgreed()
    {
        // Policy opens the policy page and Agree hides the prompt. A Relaunch keeps it hidden, and
        // its Quit button quits the game.
        var game = Play.Launch();
        Assert.Contains("open URL http://games.example/apps/gun-shooting-killer-game/index.html", game.Run("press Policy"));
        Assert.DoesNotContain("[Agree]", game.Run("press Agree"));
        game = Play.Relaunch();
        Assert.DoesNotContain("[Agree]", game.Screen());
        game = Play.Launch();
        game.Run("press Quit");
        Assert.True(game.Quit);
    }

    [Fact]
    public void StoreSellsEachRifleOnceForScore()
    {
        // With Score 2500 the first rifle (clip 2, zoom 4) is owned and has no Buy. Two rifles on,
        // the third has clip 6, zoom 16 and costs 2,000.
        var game = Play.Launch(null, "Score=2500", "Policy=2");
        var screen = game.Run("press Store");
        Assert.Contains("Clip: 2", screen);
        Assert.Contains("Zoom: 4", screen);
        Assert.DoesNotContain("[Buy]", screen);
        screen = game.Run("press Next rifle", "press Next rifle");
        Assert.Contains("Clip: 6", screen);
        Assert.Contains("Zoom: 16", screen);
        Assert.Contains("Price: 2,000", screen);
        screen = game.Run("press Previous rifle");
        Assert.Contains("Price: 1,000", screen);
        Assert.Contains("Zoom: 8", screen);
        Assert.Contains("[Yes]", game.Run("press Buy"));
        Assert.Contains("[Buy]", game.Run("press No"));
        // Buying the 1,000 rifle leaves 2500 minus 1000, or 1500, and saves car0=1. The 2,000
        // rifle is then refused.
        screen = game.Run("press Buy", "press Yes");
        Assert.Contains("Score: 1500", screen);
        Assert.Contains("[Play]", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("car0"));
        Assert.Contains("Not enough score", game.Run("press Next rifle", "press Buy"));
        Assert.Contains("[Buy]", game.Run("press OK"));
        Assert.Contains("[Next]", game.Run("press Previous rifle", "press Play"));

        // After a Relaunch the bought rifle shows Play; the Escape key leaves the store.
        game = Play.Relaunch();
        Assert.Contains("[Play]", game.Run("press Store", "press Next rifle"));
        Assert.DoesNotContain("Clip:", game.Run("key Escape"));
    }

    [Fact]
    public void UpgradeReminderHidesAfterFourSeconds()
    {
        var game = Play.Launch(null, "Policy=2");
        // The upgrade reminder hides on its own after four seconds. Upgrade hides it and shows the
        // upgrade button, while Remind later hides both.
        Assert.Contains("Upgrade your weapon!", game.Screen());
        Assert.DoesNotContain("Upgrade your weapon!", game.Run("wait 4"));
        game = Play.Launch(null, "Policy=2");
        var screen = game.Run("press Upgrade");
        Assert.DoesNotContain("Upgrade your weapon!", screen);
        Assert.Contains("[Upgrade weapon]", screen);
        game = Play.Launch(null, "Policy=2");
        screen = game.Run("press Remind later");
        Assert.DoesNotContain("Upgrade your weapon!", screen);
        Assert.DoesNotContain("[Upgrade weapon]", screen);
    }

    [Fact]
    public void DecorationsAnimateTurnAndResize()
    {
        // One second after opening the store, the sky has turned about one degree on x and the
        // rifle stand 140 to 150 degrees on y. The banner is 1000 wide.
        var game = Play.Launch(null, "Policy=2");
        Assert.Contains("Deer (idle_02)", game.Screen());
        game.Run("press Store", "wait 1");
        Assert.InRange(GameObject.Find("Sky").transform.eulerAngles.x, 1f, 1.2f);
        Assert.InRange(GameObject.Find("Rifles").transform.eulerAngles.y, 140f, 150f);
        Assert.Equal(1000f, ((RectTransform)GameObject.Find("Banner").transform).sizeDelta.x);
    }
}
