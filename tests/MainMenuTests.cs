/*
 * Checks the main menu's first-launch defaults, the Reset button, the fighter shop and the Play
 * button. Prefs are set before or between loads, so the tests can tell a first launch, which
 * writes the defaults, from a later load, which keeps the saved values.
 */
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

        // The changed values survive a reload, showing that the defaults are not rewritten on a
        // second load.
        PlayerPrefs.SetFloat("Sfx", 0.9f);
        PlayerPrefs.SetInt("SCORE", 300);
        Game.Run("load MainMenu");
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Sfx"));

        // Reset writes the defaults again, SCORE 0 among them, and keeps _isLoginOnce set.
        Game.Run("click Reset");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sfx"));
        Assert.Equal(0, Game.Pref("SCORE"));
        Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
    }

    [Fact]
    public void FighterShopBrowsesBuysWithExactCoinsRefusesOneShortAndSelects()
    {
        // 6999 coins buys the 2000 fighter and leaves 4999, one short of the next fighter.
        Game.Fresh("MainMenu", ("SCORE", 6999));
        Assert.Equal("6999", Game.Text("Coins"));
        Assert.False(Game.Active("SelectPlayer"));

        // Two NextPlayer clicks land on Fighter1, which is priced at 2000 and still locked.
        Game.Run("click NextPlayer", "click NextPlayer");
        Assert.True(Game.Active("Fighter1"));
        Assert.False(Game.Active("Fighter2"));
        Assert.Equal("2000", Game.Text("Cost"));
        Assert.True(Game.Get<UnityEngine.UI.Image>("Lock").enabled);

        Game.Run("click BuyPlayer");
        Assert.Equal(4999, Game.Pref("SCORE"));
        Assert.Equal(1, Game.Pref("Player1"));
        Assert.Equal("4999", Game.Text("Coins"));
        Assert.False(Game.Active("BuyPlayer"));
        Assert.True(Game.Active("SelectPlayer"));

        // With 4999 coins the next buy shows Msg and leaves both SCORE and Player2 unchanged.
        Game.Run("wait 1.1", "click NextPlayer", "click BuyPlayer");
        Assert.True(Game.Active("Fighter2"));
        Assert.True(Game.Active("Msg"));
        Assert.Equal(4999, Game.Pref("SCORE"));
        Assert.Equal(0, Game.Pref("Player2"));

        // Going back to the bought Fighter1 and selecting it saves mainPlayer 1.
        Game.Run("wait 1.1", "click PrevPlayer", "click SelectPlayer");
        Assert.Equal(1, Game.Pref("mainPlayer"));
        Assert.False(Game.Active("SelectPlayer"));
    }

    [Fact]
    public void PlayOpensTheLevelScreenWithTwentyLevels()
    {
        Game.Fresh();
        // Play writes TotalLevel 20 and builds a grid of 20 buttons; with no progress saved, only
        // level 1 is open.
        Game.Run("click Play", "wait 0.1");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(20, Game.Pref("TotalLevel"));
        Assert.Equal(20, Game.Find("Grid").transform.childCount);
        Assert.Equal("20", Game.Find("20_Level").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Game.Interactable("1_Level"));
        Assert.False(Game.Interactable("2_Level"));
    }
}
