/*
 * Test helpers that start the game host on a data folder, drive it with text commands and open
 * scenes by name. Launch writes any preference lines to PlayerPrefs.txt, resets the game
 * assembly's static fields and only then builds the Game, so no static state carries over from an
 * earlier launch in the process. Hunt chains these: launch with level preferences, LevelSelection,
 * then the hunting scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the host on a fresh data folder, as a new process would.</summary>
static class Play
{
    public static Game Launch(string folder = null, params string[] prefs)
    {
        folder ??= Path.Combine(Path.GetTempPath(), "hunter-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        if (prefs.Length > 0) File.WriteAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
        // Const and readonly fields are kept; every other static becomes its type's default, zero
        // for value types and null otherwise.
        foreach (var type in typeof(walk).Assembly.GetTypes().Where(t => !t.Name.Contains('<')))
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        return new Game(folder);
    }

    public static Game Relaunch() { return Launch(Application.persistentDataPath); }

    public static string Run(this Game game, params string[] commands)
    {
        string screen = "";
        // Only the last command's screen is returned; with no commands the result is an empty
        // string.
        foreach (var c in commands) screen = game.Run(c);
        return screen;
    }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}

static class Scene
{
    /// <summary>Loads a scene as a script would, and shows it.</summary>
    public static string Open(this Game game, string name)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
        return game.Run("wait 0");
    }
}

static class Hunting
{
    /// <summary>Starts a level as the player would reach it: the map first, then the scene.</summary>
    public static Game Hunt(int scene, int level, params string[] prefs)
    {
        var game = Play.Launch(null, prefs.Concat(new[] { "Policy=2", "Scene=" + scene, "CurrentLevel=" + level, "Complete=" + level }).ToArray());
        game.Open("LevelSelection");
        game.Open(scene == 1 ? "Forest" : "Snow");
        game.Run("wait 0.1");
        return game;
    }
}
