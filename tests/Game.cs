/*
 * Wraps the command shell that the tests drive. Fresh clears prefs and time scale before loading a
 * scene, and Level builds on it to start Level1 with CurrentLevel and mainPlayer set, then waits
 * past its set-up. The lookups read objects and components by name. Tests run one at a time
 * because all of them share the static host, prefs and time scale.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a user would; each test starts from cleared PlayerPrefs.</summary>
static class Game
{
    /// <summary>
    /// Scenes are registered once, before any command runs.
    /// </summary>
    static Game() => Scenes.Register();

    public static void Fresh(string scene = "MainMenu", params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        // Reset here because a test that paused leaves time scale at 0.
        Time.timeScale = 1f;
        foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
        Run("load " + scene);
    }

    /// <summary>Level1 at the given level with the given fighter, after its 0.2 s set-up.</summary>
    public static GamePlay Level(int level, int fighter = 0, params (string key, int value)[] prefs)
    {
        // The level and fighter are appended after the caller's prefs, so they are set last and
        // win if the caller also passed CurrentLevel or mainPlayer.
        Fresh("Level1", prefs.Append(("CurrentLevel", level)).Append(("mainPlayer", fighter)).ToArray());
        Run("wait 0.3");
        return Get<GamePlay>("GameManager");
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Shell.Run(line);
    }

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The console is restored in finally, so a failing command does not leave later output
        // captured.
        try { Run(lines); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Find(string name) => Shell.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    /// <summary>
    /// Matches any object of that name that is active in the hierarchy, so an inactive parent hides
    /// it, and with duplicate names one active copy is enough.
    /// </summary>
    public static bool Active(string name) => Host.Objects.Any(g => g.name == name && g.activeInHierarchy);
    public static bool Interactable(string name) => Get<Button>(name).interactable;
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
}
