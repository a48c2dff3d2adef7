using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a user would; each test starts from cleared PlayerPrefs.</summary>
static class Game
{
    static Game() => Scenes.Register();

    public static void Fresh(string scene = "MainMenu")
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Run("load " + scene);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Shell.Run(line);
    }

    public static GameObject Find(string name) => Shell.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static bool Active(string name) => Host.Objects.Any(g => g.name == name && g.activeInHierarchy);
}
