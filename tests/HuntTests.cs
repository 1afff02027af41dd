/*
 * Drives the Forest and Snow hunt scenes through the Hunting helpers and checks the resulting
 * screen text, saved preferences, time scale and engine state. Each test starts a level with Hunt,
 * passing two numbers and optional key=value preferences. It then feeds Run commands such as
 * shoot, wait, press and call, and reads the screen they return. Routines reads a private static
 * list through reflection, so it depends on the engine type keeping that field name. Some tests
 * set static flags or ad ids directly, and reset them where later steps rely on the default.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Hunting;

/// <summary>Jobs 18 to 26: the hunt in the Forest and Snow scenes.</summary>
public class HuntTests
{
    /// <summary>The coroutines the engine has pending.</summary>
    static int Routines() { return ((IList)typeof(GameObject).Assembly.GetType("UnityEngine.Engine").GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count; }

    [Fact]
    public void LevelStartsWithItsObjectAloneAndTheRatePanelEveryThirdLevel()
    {
        // Level 3 is started with Score, XP and volume preset. Only the "Level 3" object may
        // exist, and volume=30 must come out as an AudioListener volume of 0.3.
        var game = Hunt(1, 3, "Score=120", "XP=15", "volume=30");
        Assert.True(GameObject.Find("Level 3") != null);
        Assert.Null(GameObject.Find("Level 1"));
        var screen = game.Screen();
        Assert.Contains("Score: 120", screen);
        Assert.Contains("XP: 15", screen);
        Assert.Contains("Target: 0 / 2", screen);
        Assert.Equal(0.3f, AudioListener.volume);
        // Level 3 shows the rate panel; Not now must close it. Level 6 also shows it until
        // RATEDone is 1, while level 4 never does.
        Assert.DoesNotContain("[Not now]", game.Run("press Not now"));
        Assert.Contains("open URL", Hunt(2, 6).Run("press Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("RATEDone"));
        Assert.DoesNotContain("[Rate]", Hunt(2, 6, "RATEDone=1").Screen());
        Assert.DoesNotContain("[Rate]", Hunt(1, 4).Screen());
    }

    [Fact]
    public void HeadShotWinsTheLevelAndShowsTheWinScreenWithTheAd()
    {
        // With Score 100, a head shot on the only deer must leave Score at 300 and XP at 10, so
        // this kill adds 200 and 10.
        var game = Hunt(1, 1, "Score=100");
        var screen = game.Run("shoot Deer1 head");
        Assert.Contains("<Head shot>", screen);
        Assert.Contains("Target: 1 / 1", screen);
        Assert.Contains("Deer1 (death) health 0", screen);
        Assert.Equal(300, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("XP"));
        // The win panel must not show 2.3 seconds after the kill but must show by 2.6 seconds. The
        // native ad fields fill in on a later frame, 0.1 seconds after that.
        Assert.DoesNotContain("Level complete!", game.Run("wait 2.3"));
        screen = game.Run("wait 0.3");
        Assert.Contains("Level complete!", screen);
        Assert.Contains("Total score: 300", screen);
        Assert.Contains("Level XP: 10", screen);
        Assert.Contains("\nDeer\n", screen);
        Assert.DoesNotContain("[Replay]", screen);
        screen = game.Run("wait 0.1");
        Assert.Contains("Heading: Test ad native-test-unit", screen);
        Assert.Contains("Body: A test native ad for ad unit native-test-unit", screen);
        Assert.Contains("<Ad icon: icon of native-test-unit>", screen);
        Assert.Contains("<Ad image: image of native-test-unit>", screen);
        Assert.Contains("Label: Install", screen);
    }

    [Fact]
    public void BodyShotStartlesAndTwoKillLevelCompletesAtTheSecondKillWithTheSnowPanel()
    {
        // In level 9 a body shot only startles Moose1 and leaves its health at 50. A leg shot plus
        // three seconds counts it as one of the two targets.
        var game = Hunt(1, 9);
        var screen = game.Run("shoot Moose1 body");
        Assert.Contains("<Body shot>", screen);
        Assert.Contains("Moose1 (surprised) health 50", screen);
        screen = game.Run("shoot Moose1 leg", "wait 3");
        Assert.Contains("Target: 1 / 2", screen);
        Assert.DoesNotContain("Level complete!", screen);
        // The second kill completes the level within 2.7 seconds, and the Snow-scene notice that
        // comes with it closes on OK.
        game.Run("shoot Moose2 head", "wait 2.6");
        screen = game.Run("wait 0.1");
        Assert.Contains("Level complete!", screen);
        Assert.Contains("The snow scene is waiting for you!", screen);
        Assert.DoesNotContain("The snow scene is waiting for you!", game.Run("press OK"));
    }

    [Fact]
    public void EscapeAttackAndTheWrongKillFailTheLevel()
    {
        // Level 6 left alone must fail between 17 and 20 seconds and show the wolf. It has no Next
        // button, and the CLXP value of 30 drops to 0.
        var game = Hunt(1, 6, "CLXP=30");
        Assert.DoesNotContain("Level failed!", game.Run("wait 17"));
        var screen = game.Run("wait 3");
        Assert.Contains("Level failed!", screen);
        Assert.Contains("\nWolf\n", screen);
        Assert.DoesNotContain("[Next]", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("CLXP"));

        // A body-shot wolf turns on the player; blood shows by 9.05 seconds and the fail follows
        // within 4 more.
        game = Hunt(1, 6);
        game.Run("shoot Wolf1 body", "wait 9.05");
        Assert.Contains("<Blood>", game.Screen());
        Assert.Contains("Level failed!", game.Run("wait 4"));

        // Killing the moose in level 13 is the wrong kill. It fails within 1.1 seconds and earns
        // no XP.
        game = Hunt(1, 13);
        game.Run("shoot Moose head");
        Assert.Contains("Level failed!", game.Run("wait 1.1"));
        Assert.Equal(0, PlayerPrefs.GetInt("XP"));

        game = Hunt(2, 6);
        Assert.Contains("Level failed!", game.Run("wait 22"));

        // Moving Moose1 to x 35.6 must fail the level within 1.2 seconds and name the moose as the
        // cause.
        game = Hunt(1, 9);
        GameObject.Find("Moose1").transform.position = new Vector3(35.6f, 0, 40);
        screen = game.Run("wait 1.2");
        Assert.Contains("Level failed!", screen);
        Assert.Contains("\nMoose\n", screen);
    }

    [Fact]
    public void ChargingAnimalsDieOfTheKitsDamageOrAttackAndFail()
    {
        // After six seconds the level 4 wolf is charging. Two body shots leave it at health 30 and
        // 3.1 from its destination. The third takes 35 more, to -5, at 2.8, so the wolf was still
        // closing.
        var game = Hunt(1, 4, "Score=50");
        game.Run("wait 6");
        var screen = game.Run("shoot Wolf1 body", "shoot Wolf1 body");
        Assert.Contains("Wolf1 (Run) health 30, 3.1 from dest", screen);
        screen = game.Run("shoot Wolf1 body");
        Assert.Contains("Wolf1 (Death) health -5, 2.8 from dest", screen);
        // The kill counts within 0.05 seconds: Score 50 plus 200 gives 250, and the wolf must not
        // have attacked.
        screen = game.Run("wait 0.05");
        Assert.Contains("Target: 1 / 1", screen);
        Assert.Contains("Score: 250", screen);
        Assert.DoesNotContain("<Blood>", screen);
        // No coroutine may be added or left pending across this wait, and the saved Score must
        // stay 250 rather than be counted twice.
        int routines = Routines();
        game.Run("wait 1");
        Assert.Equal(routines, Routines());
        Assert.Equal(250, PlayerPrefs.GetInt("Score"));
        screen = game.Run("wait 1.6");
        Assert.Contains("Level complete!", screen);
        Assert.DoesNotContain("Level failed!", screen);

        // Three body shots on the Snow cheetah must be enough to complete its one-target level
        // within 2.6 seconds.
        game = Hunt(2, 22);
        Assert.Contains("Target: 0 / 1", game.Screen());
        game.Run("shoot Cheetah1 body", "shoot Cheetah1 body", "shoot Cheetah1 body");
        Assert.Contains("Level complete!", game.Run("wait 2.6"));

        // The level 10 bear attacks by 6.5 seconds and halves the time scale to 0.5, and the fail
        // follows 1.5 seconds later.
        game = Hunt(1, 10);
        Assert.Contains("Target: 0 / 2", game.Screen());
        screen = game.Run("wait 6.5");
        Assert.Contains("<Blood>", screen);
        Assert.Contains("Bear1 (Attack)", screen);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Contains("Level failed!", game.Run("wait 1.5"));
    }

    [Fact]
    public void NextUnlocksTheNextLevelAndTheOtherButtonsLeaveOrPause()
    {
        // Next after a win unlocks level 2 on the map. A Relaunch must still show it open, so the
        // unlock is saved.
        var game = Hunt(1, 1);
        game.Run("shoot Deer1 head", "wait 2.6");
        var screen = game.Run("press Next");
        Assert.Contains("[2] open", screen);
        Assert.Contains("[2] open", Play.Relaunch().Open("LevelSelection"));

        // Pause sets the time scale to 0 and rejects shots. Watch video works while paused, adding
        // 500 to a Score that starts at 0.
        game = Hunt(1, 2);
        Assert.Contains("[Resume]", game.Run("press Pause"));
        Assert.StartsWith("no shot while the game is paused", game.Run("shoot Deer1 head"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Score: 500", game.Run("press Watch video"));
        Assert.Contains("Volume = 100", game.Run("press Settings"));
        Assert.DoesNotContain("Volume", game.Run("press Back"));
        Assert.DoesNotContain("[Resume]", game.Run("press Resume"));
        Assert.Equal(1, Time.timeScale);
        game.Run("press Pause");
        // Leaving for the main menu from pause must restore the time scale to 1.
        Assert.StartsWith("== MainMenu ==", game.Run("press Main menu"));
        Assert.Equal(1, Time.timeScale);

        // Two body shots end level 2 for this test; Home from its panel goes to the loadLevel
        // scene, not the main menu.
        game = Hunt(1, 2);
        game.Run("shoot Deer1 body", "shoot Deer1 body", "wait 2.6");
        Assert.StartsWith("== loadLevel ==", game.Run("press Home"));
        // Thirty idle seconds fail level 5. Replay must reload the Forest scene without the fail
        // panel still shown.
        game = Hunt(1, 5);
        game.Run("wait 30");
        screen = game.Run("press Replay");
        Assert.StartsWith("== Forest ==", screen);
        Assert.DoesNotContain("Level failed!", screen);
    }

    [Fact]
    public void TriggerZoneCountsAndHidesAnAnimalsParts()
    {
        // Placing Deer1 at (37, 0, 40) inside the trigger zone must raise the count to 2. Its
        // first child must be hidden, and its body must no longer be shootable.
        var game = Hunt(1, 3);
        GameObject.Find("Deer1").transform.position = new Vector3(37, 0, 40);
        game.Run("wait 0.05");
        Assert.Equal(2, collDetect.count);
        // The ternary gives the assertion a readable value, "head shown", when the head is still
        // active.
        Assert.Null(GameObject.Find("Deer1").transform.GetChild(0).gameObject.activeInHierarchy ? "head shown" : null);
        Assert.StartsWith("no Deer1 body", game.Run("shoot Deer1 body"));
    }

    [Fact]
    public void PublicCallsPlaceThePlayerAndADeerAndShowTheResult()
    {
        var game = Hunt(1, 2);
        // generatePlayer 3 places the player at z -3, and generateAnimal 2 places the deer clone
        // at x 10. The clone is then shown idling.
        game.Run("call playertransform.generatePlayer 3");
        Assert.Equal(-3f, GameObject.Find("Player").transform.position.z);
        game.Run("call AnimalGeneration.generateAnimal 2");
        Assert.Equal(10f, GameObject.Find("Deer(Clone)").transform.position.x);
        Assert.Contains("Deer(Clone) (idle_02)", game.Run("wait 0.1"));

        // Setting the static flag by hand must bring up the result panel on the next frame. It is
        // cleared again before the Replay and Home calls.
        Levelresult.LevelCompleted = true;
        var screen = game.Run("wait 0");
        Assert.DoesNotContain("[Pause]", screen);
        Assert.Contains("\nDeer\n", screen);
        Levelresult.LevelCompleted = false;
        Assert.StartsWith("== Forest ==", game.Run("call Levelresult.Replay"));
        Assert.StartsWith("== MainMenu ==", game.Run("call Levelresult.Home"));
    }

    [Fact]
    public void NativeAdPanelKeepsItsTextsWhenTheAdFailsAndAsksAgainEachShowing()
    {
        var game = Hunt(1, 2);
        // An empty ad unit id must leave the heading blank, log the load failure and throw no
        // exception.
        AdsSequence.instance.AdIdList.AdmobNativeAdUnitID = "";
        var panel = Play.Find<gamegenerator>("Game").nativePnl;
        panel.SetActive(true);
        Assert.Contains("Heading: \n", game.Run("wait 0.1"));
        // After the panel has been hidden and shown again through the pause and settings cycle, it
        // must request an ad anew with the changed id.
        game.Run("press Pause", "press Settings", "press Back", "press Resume");
        AdsSequence.instance.AdIdList.AdmobNativeAdUnitID = "again";
        panel.SetActive(true);
        Assert.Contains("Heading: Test ad again", game.Run("wait 0.1"));
        var log = File.ReadAllText(Path.Combine(Application.persistentDataPath, "Player.log"));
        Assert.Contains("Native ad failed to load: Ad unit id is empty", log);
        Assert.DoesNotContain("Exception", log);
    }

    [Fact]
    public void CameraEffectsSetTheirRampAndBlitEachFrame()
    {
        // In Snow level 1 the main camera must render a depth texture. Its final frame is drawn
        // with the color ramp, and that frame's source is a grayscale pass with ramp offset 0.1.
        Hunt(2, 1);
        var camera = Play.Find<Camera>("Main camera");
        Assert.True((camera.depthTextureMode & DepthTextureMode.Depth) != 0);
        var frame = camera.targetTexture;
        Assert.Equal("color ramp", frame.material.GetTexture("_RampTex").name);
        var gray = ((RenderTexture)frame.source).material;
        Assert.Equal("grayscale ramp", gray.GetTexture("_RampTex").name);
        Assert.Equal(0.1f, gray.GetFloat("_RampOffset"));
    }
}
