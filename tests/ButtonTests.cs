/*
 * Drives Level1's end and pause panel through the Game helper: each test loads a level with
 * Game.Level, issues click, wait, trigger and call commands, then reads time scale, active
 * objects, texts and prefs. The pause test checks that a second pause tap is ignored and that
 * resume restores the clock while the agents switch off only later. The end-panel test walks all
 * five panel states. The other tests check that retry, next, continue, respawn, level, main menu
 * and the intro buttons each leave the level or restart play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ButtonTests
{
    [Fact]
    public void PauseFreezesTheGameAndTheAgentsOnceAndResumeUndoesIt()
    {
        GamePlay play = Game.Level(1);
        // Taken before any click, so the same agent reference is checked after pausing and again
        // after resuming.
        NavMeshAgent agent = play.Enmey[0].GetComponent<NavMeshAgent>();
        Game.Run("click Btn_GO");
        // Game.Output captures console text, so the ad request and the ignored second tap are
        // checked by their printed messages rather than by state.
        Assert.Contains("interstitial asked to show", Game.Output("click Btn_PAUSE"));
        Assert.Equal("PAUSE", Game.Text("Title"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(agent.enabled);
        Assert.False(Game.Active("Exhaust"));
        Assert.False(Game.Get<CanvasGroup>("HUD").interactable);
        Assert.Contains("ignores the tap", Game.Output("click Btn_PAUSE"));

        Game.Run("click Btn_RESUME");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.Active("EndPanel"));
        Assert.True(Game.Active("Exhaust"));
        Assert.True(agent.enabled);
        // The agent is still enabled right after resume; only after 0.3 s more does the test
        // expect it off.
        Game.Run("wait 0.3");
        Assert.False(agent.enabled);
    }

    [Fact]
    public void TheEndPanelShowsEachStatesTitleAndButtonsInItsSlotsAndReplaysItsAnimation()
    {
        Game.Level(1);
        // Reaching the road's end opens the end panel, which the loop then re-drives state by
        // state.
        Game.Run("trigger PlayerCar0(Clone) TheEnd");
        // Each row is a state's title followed by its four buttons in slot order; slots 0 and 1
        // sit in Row0 and slots 2 and 3 in Row1. State 4 is the pause layout, with RESUME in place
        // of CONTINUE.
        string[][] rows = {
            new[] { "GAME WIN", "CONTINUE", "MAINMENU", "LEVEL", "RETRY" },
            new[] { "LEVEL COMPLETED", "CONTINUE", "MAINMENU", "LEVEL", "NEXT" },
            new[] { "LEVEL FAILED", "CONTINUE", "MAINMENU", "LEVEL", "RETRY" },
            new[] { "TIME OVER", "CONTINUE", "MAINMENU", "LEVEL", "RETRY" },
            new[] { "PAUSE", "RESUME", "MAINMENU", "LEVEL", "RETRY" } };
        string[] all = { "MAINMENU", "LEVEL", "RETRY", "NEXT", "CONTINUE", "RESUME" };
        for (int state = 0; state < rows.Length; state++)
        {
            Game.Run("wait 0.1", "call EndPanel LevelState.updateLevelState " + state);
            Assert.Equal(rows[state][0], Game.Text("Title"));
            // Compares the sorted names of the active Btn_ objects with the row's four, so any
            // extra active button, such as NEXT in a failed state, fails the check.
            Assert.Equal(rows[state].Skip(1).OrderBy(n => n), all.Where(n => Game.Active("Btn_" + n)).OrderBy(n => n));
            for (int slot = 0; slot < 4; slot++)
            {
                Transform button = Game.Find("Btn_" + rows[state][slot + 1]).transform;
                Assert.Equal(Game.Find("Slot" + slot).transform.position.x, button.position.x);
                Assert.Equal(slot < 2 ? "Row0" : "Row1", button.parent.name);
            }
            // A state time of zero after the 0.1 s wait shows the panel animation was restarted by
            // this state change.
            Assert.Equal(0f, Game.Get<Animator>("EndPanel").stateTime);
        }
    }

    [Fact]
    public void RetryRespawnAndNextRestartTheLevelAndContinueRestartsTime()
    {
        Game.Level(2);
        // Ring then TheEnd reaches the end panel mid-fight, and CONTINUE must bring time scale
        // back to 1.
        Game.Run("trigger PlayerCar0(Clone) Ring", "trigger PlayerCar0(Clone) TheEnd", "click Btn_CONTINUE");
        Assert.Equal(1f, Time.timeScale);
        Game.Run("click Btn_RETRY", "wait 0.3");
        Assert.False(Game.Active("EndPanel"));
        Assert.Equal(2, Game.Get<GamePlay>("GameManager").currentLevel);

        // LevelComplete on level 2 followed by NEXT saves CurrentLevel 3, and the reloaded
        // GameManager starts at level 3.
        Game.Run("call GameManager UI_Manager.LevelComplete", "click Btn_NEXT", "wait 0.3");
        Assert.Equal(3, Game.Pref("CurrentLevel"));
        Assert.Equal(3, Game.Get<GamePlay>("GameManager").currentLevel);
        Assert.False(Game.Active("EndPanel"));

        Game.Level(1);
        GameObject before = Game.Find("GameManager");
        Game.Run("click Btn_GO", "click Btn_PAUSE", "call GameManager UI_Manager.Timeup", "click Btn_RESPAWN", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        // The GameManager found before the tap now converts to false, so the scene reload replaced
        // it with a new one.
        Assert.False(before);
        Assert.True(Game.Active("GameManager"));
    }

    [Fact]
    public void LevelAndMainMenuLeaveThePausedLevel()
    {
        Game.Level(1);
        Game.Run("click Btn_GO", "click Btn_PAUSE", "click Btn_LEVEL", "wait 0.1");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        // The Level button lands on LevelSelection with its camera on the first mount.
        Assert.Equal("Mount1", Game.Get<Flying_Camera>("Main Camera").currentMount.name);

        Game.Level(1);
        Game.Run("click Btn_GO", "click Btn_PAUSE", "click Btn_MAINMENU", "wait 0.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void IntroButtonsCloseTheIntro()
    {
        Game.Level(1);
        Game.Run("click Btn_GO");
        Assert.False(Game.Active("Intro"));
        Assert.False(Game.Active("MiniMap"));
        // GO hides the intro and the minimap but shows the controls, whereas ACCEPT and Btn_Intro
        // show the minimap and bring the HUD to full alpha.
        Assert.True(Game.Active("Controls"));

        foreach (string button in new[] { "Btn_ACCEPT", "Btn_Intro" })
        {
            Game.Level(1);
            Game.Run("click " + button);
            Assert.False(Game.Active("Intro"));
            Assert.True(Game.Active("MiniMap"));
            Assert.Equal(1f, Game.Get<CanvasGroup>("HUD").alpha);
        }
    }
}
