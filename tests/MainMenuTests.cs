using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsOnceAndResetWritesThemAgain()
    {
        Game.Fresh();
        Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sfx"));
        Assert.Equal("True", PlayerPrefs.GetString("AD"));

        PlayerPrefs.SetFloat("Sfx", 0.9f);
        PlayerPrefs.SetInt("SCORE", 300);
        Game.Run("load MainMenu");
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Sfx"));

        Game.Run("click Reset");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sfx"));
        Assert.Equal(0, PlayerPrefs.GetInt("SCORE"));
        Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
    }
}
