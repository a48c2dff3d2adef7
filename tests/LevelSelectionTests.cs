/*
 * Tests the garage and level grid that clicking Play on the main menu opens. Open clears prefs,
 * sets the given ones once the menu has loaded and only then opens the screen, so the screen
 * starts with them in place. The tests cover car browsing, buying with exact coins, the store on a
 * shortfall, the per-fighter level grid, swipes, reset, continue, back and the TotalLevel cap.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
    static void Open(params (string key, int value)[] prefs)
    {
        Game.Fresh();
        // Set after the menu has loaded, so the Play click opens the level screen with these
        // values in place.
        foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
        Game.Run("click Play", "wait 0.1");
    }

    [Fact]
    public void GarageBrowsesBuysWithExactCoinsOpensTheStoreWhenShortAndDrivesTheCar()
    {
        Open(("SCORE", 5000));
        Assert.Equal("5000", Game.Text("Coins"));
        Assert.False(Game.Interactable("Prev"));

        Game.Run("click Next");
        Assert.Equal("Mount1", Game.Get<Flying_Camera>("Main Camera").currentMount.name);
        Assert.Equal("Car2", Game.Get<Image>("CarImage").overrideSprite.name);
        Assert.Equal("5000", Game.Text("Cost"));
        Assert.True(Game.Get<Image>("Lock").enabled);
        Assert.False(Game.Active("Drive"));
        Game.Run("wait 0.5");
        float bar = Game.Get<Image>("Acceleration").rectTransform.sizeDelta.x;
        // After 0.5 s the acceleration bar's width is expected to be between -80 and -50.
        Assert.InRange(bar, -80f, -50f);

        // A cost of 5000 against 5000 coins: the buy leaves exactly 0 and saves car2 as owned.
        Game.Run("click Buy");
        Assert.Equal(0, Game.Pref("SCORE"));
        Assert.Equal(1, Game.Pref("car2"));
        Assert.False(Game.Get<Image>("Lock").enabled);
        Assert.True(Game.Active("Drive"));

        // With 0 coins, buying the next car opens the store, disables Next and leaves car3
        // unowned.
        Game.Run("click Next", "click Buy");
        Assert.True(Game.Active("Store"));
        Assert.False(Game.Interactable("Next"));
        Assert.Equal(0, Game.Pref("car3"));

        Game.Run("click Prev", "click Drive", "click 1_Level", "wait 0.5");
        Assert.Equal(2, Game.Pref("car"));
        // Driving saves car 2, and Level1 then spawns PlayerCar2.
        Assert.Equal("PlayerCar2(Clone)", Game.Get<GamePlay>("GameManager").MainCar.name);
    }

    [Fact]
    public void LevelGridFollowsTheSelectedFightersProgressAndStartsTheChosenLevel()
    {
        // mainPlayer 2 reads Player2Level 2, so buttons up to level 3 are unlocked, one past the
        // saved progress.
        Open(("mainPlayer", 2), ("Player2Level", 2));
        Assert.True(Game.Interactable("3_Level"));
        Assert.False(Game.Interactable("4_Level"));
        // A swipe from 100 to 300 prints right_bttn; the shorter swipe and the leftward one print
        // no bttn message.
        Assert.Contains("right_bttn", Game.Output("swipe 100 300"));
        Assert.DoesNotContain("bttn", Game.Output("swipe 100 120", "swipe 300 100"));

        // Clicking the locked level 4 keeps the LevelSelection scene.
        Game.Run("click 4_Level", "wait 0.1");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Game.Run("click 3_Level", "wait 0.1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(3, Game.Pref("CurrentLevel"));
        Assert.Equal(3, Game.Get<GamePlay>("GameManager").currentLevel);
        // Starting a level stores 100 as fighter 2's health.
        Assert.Equal(100f, PlayerPrefs.GetFloat("Player2Health"));
    }

    [Fact]
    public void ResetLevelContinueLevelAndBackLeaveTheLevelScreen()
    {
        Open(("0Level0", 1));
        Game.Run("call Levels LevelSelection.ResetLevel", "wait 0.1");
        Assert.Equal("Level1", Application.loadedLevelName);
        // ResetLevel clears 0Level0 and starts Level1.
        Assert.Equal(0, Game.Pref("0Level0"));

        Open();
        Game.Run("call Levels LevelSelection.continueLevel", "wait 0.1");
        Assert.Equal("Level1", Application.loadedLevelName);

        Open();
        Game.Run("click Back", "wait 0.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonsAreCappedByTotalLevel()
    {
        // Progress 25 is capped to the 20 levels, and level 20 can still be chosen.
        Open(("Player0Level", 25));
        Assert.True(Game.Interactable("20_Level"));

        // Here TotalLevel was never set, so even with progress 5 only level 1 is interactable.
        Game.Fresh("LevelSelection", ("Player0Level", 5));
        Assert.True(Game.Interactable("1_Level"));
        Assert.False(Game.Interactable("2_Level"));
    }
}
