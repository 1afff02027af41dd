/*
 * Checks the level map, the loading screen and the old level choice by launching scenes with
 * preset preferences and reading the text screen and saved files. Map progress is written to
 * LevelData.dat under the persistent data path; tests read, overwrite or reload it through
 * Relaunch. One test switches the static Scenes.MapIcons layout and restores it in a finally
 * block.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Host;
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 to 17: the level map, the loading screen and the old level choice.</summary>
public class MapTests
{
    /// <summary>
    /// The map's progress file, checked for existence and overwritten with other data below.
    /// </summary>
    static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "LevelData.dat"); } }

    [Fact]
    public void FirstRunOpensLevelOneAloneAndSavesIt()
    {
        // On a first run only level 1 is open and current, and all 23 levels are listed. The
        // progress file is created at once.
        var screen = Play.Launch(null, "Policy=2").Run("press Next", "press Forest");
        Assert.Contains("[1] open, current\n", screen);
        Assert.Contains("[2] locked\n", screen);
        Assert.Contains("[23] locked\n", screen);
        Assert.Contains("<Forest map>", screen);
        Assert.DoesNotContain("<Snow map>", screen);
        Assert.True(File.Exists(SaveFile));
        // The second row holds 11 buttons and begins with the one named 2.
        var row = GameObject.Find("Row 2").transform;
        Assert.Equal(11, row.childCount);
        Assert.Equal("2", row.GetChild(0).gameObject.name);
        Assert.StartsWith("== MainMenu ==", Play.Relaunch().Run("press Next", "press Forest", "press Home"));
        Assert.Contains("<Forest map>", Play.Launch().Open("LevelSelection"));
    }

    [Fact]
    public void IconsLayoutGivesEachLevelItsSprite()
    {
        // The icon layout is turned on only inside try, and finally turns it off even if an
        // assertion throws.
        Scenes.MapIcons = true;
        try
        {
            // Scene=2 picks the Snow map. This layout puts all 23 buttons in one row, with button
            // 5 showing the "Level 5" sprite.
            var screen = Play.Launch(null, "Scene=2").Open("LevelSelection");
            Assert.Contains("[1] open, current\n", screen);
            Assert.Contains("<Snow map>", screen);
            Assert.Equal(23, GameObject.Find("Row 1").transform.childCount);
            Assert.Equal("Level 5", Play.Find<UnityEngine.UI.Button>("5").image.sprite.name);
        }
        finally { Scenes.MapIcons = false; }
    }

    [Fact]
    public void AnOpenLevelLoadsTheLoadingScreenAndALockedOneCantBePressed()
    {
        var game = Play.Launch(null, "Scene=1");
        game.Open("LevelSelection");
        // A locked button must not respond. An open one leads to the loading screen and saves
        // CurrentLevel 1 and Complete 1.
        Assert.StartsWith("2 can't be pressed", game.Run("press 2"));
        Assert.StartsWith("== Loading ==", game.Run("press 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Complete"));
    }

    [Fact]
    public void ProgressComesBackAndAFileOfAnotherTypeCountsAsAFirstRun()
    {
        var game = Play.Launch(null, "Scene=1");
        game.Open("LevelSelection");
        // Completing level 1 with 3 opens level 2. After a Relaunch, level 1 shows three stars and
        // level 2 is current.
        Assert.Contains("[2] open\n", game.Run("call LevelManger.Completed 3"));
        var screen = Play.Relaunch().Open("LevelSelection");
        Assert.Contains("[1] open***\n", screen);
        Assert.Contains("[2] open, current\n", screen);

        // A file holding a serialized bool array, a type the map does not save, must be read as a
        // first run.
        using (var file = File.Create(SaveFile))
            new BinaryFormatter().Serialize(file, new[] { true, true, true });
        screen = Play.Relaunch().Open("LevelSelection");
        Assert.Contains("[1] open, current\n", screen);
        Assert.Contains("[2] locked\n", screen);
    }

    [Fact]
    public void ResetLocksEveryLevelButTheFirst()
    {
        var game = Play.Launch(null, "Scene=1");
        game.Open("LevelSelection");
        // Reset must lock level 2 again after it was opened, and the locked state must survive a
        // Relaunch.
        game.Run("call LevelManger.Completed 2");
        game.Open("MainMenu");
        game.Open("LevelSelection");
        var screen = game.Run("press Reset");
        Assert.Contains("[1] open, current\n", screen);
        Assert.Contains("[2] locked\n", screen);
        Assert.Contains("[2] locked\n", Play.Relaunch().Open("LevelSelection"));
    }

    [Fact]
    public void LoadingScreenShowsTheLevelsHintAndAnimal()
    {
        // CurrentLevel 13 in the Forest shows its hint and the moose. Sliding volume to 20 saves
        // 20 and sets 0.2.
        var game = Play.Launch(null, "Scene=1", "CurrentLevel=13", "Score=40", "XP=7");
        var screen = game.Open("Loading");
        Assert.Contains("Hint: Hunt 4 Deers, Remember don't kill any moose", screen);
        Assert.Contains("\nMoose\n", screen);
        Assert.Contains("Score: 40", screen);
        Assert.Contains("XP: 7", screen);
        Assert.Contains("Volume = 100", game.Run("press Settings"));
        Assert.DoesNotContain("Volume", game.Run("slide Volume 20", "press Back"));
        Assert.Equal(20, PlayerPrefs.GetInt("volume"));
        Assert.Equal(0.2f, AudioListener.volume);
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.huntergame", game.Run("press Rate"));
        // Watch video adds 500 here too: 40 becomes 540.
        Assert.Contains("Score: 540", game.Run("press Watch video"));
        Assert.StartsWith("== Forest ==", game.Run("press Play"));
        game.Open("Loading");
        Assert.StartsWith("== MainMenu ==", game.Run("press Home"));

        // Snow level 22 shows the cheetah hint. Level 24 falls back to a general hint, and Play
        // loads the Snow scene.
        screen = Play.Launch(null, "Scene=2", "CurrentLevel=22").Open("Loading");
        Assert.Contains("Hint: Hunt 1 Cheetah  before attack", screen);
        Assert.Contains("\nCheetah\n", screen);
        game = Play.Launch(null, "Scene=2", "CurrentLevel=24");
        screen = game.Open("Loading");
        Assert.Contains("Hint: Hunt the animals", screen);
        Assert.StartsWith("== Snow ==", game.Run("press Play"));

        // With no saved level, the hint is the Forest level 1 one.
        game = Play.Launch();
        Assert.Contains("Hint: Hunt 1 Deer", game.Open("Loading"));
        Assert.StartsWith("== Forest ==", game.Run("press Play"));
    }

    [Fact]
    public void LoadingOverlayLoadsTheForestTwoSecondsLater()
    {
        var game = Play.Launch();
        game.Open("Loading");
        // Turning on the loading overlay loads the Forest after two seconds: not by 1.8, but by
        // 2.1.
        GameObject.Find("Loading").GetComponent<LoadingHandler>().loading.SetActive(true);
        Assert.StartsWith("== Loading ==", game.Run("wait 1.8"));
        Assert.StartsWith("== Forest ==", game.Run("wait 0.3"));
    }

    [Fact]
    public void OldLevelChoiceSavesTheLevelAndLoadsItsScene()
    {
        var game = Play.Launch();
        game.Open("loadLevel");
        // The old chooser saves LevelName 1 for Forest and the pressed number as CurrentLevel. It
        // then loads that scene.
        Assert.StartsWith("== Forest ==", game.Run("press Forest", "press 5"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelName"));
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
        game.Open("loadLevel");
        Assert.StartsWith("== Snow ==", game.Run("press Snow", "press 3"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
    }
}
