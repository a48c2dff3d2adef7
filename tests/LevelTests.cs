/*
 * Plays Level1 through its fight loop: spawning by saved level, fighter and car; driving into
 * props, the ring and the road's end; starting the fight; enemy deaths; the fighter's death; and
 * level completion. Each test starts with Game.Level, drives the level with trigger, set, click
 * and wait commands, then checks scene objects, components and the progress and score prefs the
 * level writes. Later levels differ from level 1 in their enemy list, their hit values and the
 * missing intro.
 */
using System.Linq;
using EVP;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelOneStartsWithTheFighterTheCarOneEnemyItsRingAndTheIntro()
    {
        // Fighter 3 and car 1 choose which prefabs spawn: player3 and PlayerCar1.
        GamePlay play = Game.Level(1, fighter: 3, ("car", 1));
        Assert.Equal("player3(Clone)", play.MainPlayer.name);
        // The fighter spawns inactive while the car is driven.
        Assert.False(play.MainPlayer.activeSelf);
        Assert.Equal("PlayerCar1(Clone)", play.MainCar.name);
        Assert.Equal(new[] { "EnemyAI1(Clone)" }, play.Enmey.Select(e => e.name));
        Assert.True(Game.Active("BG_0_0(Clone)"));
        Assert.Equal("1", Game.Text("Enemies"));
        Assert.Equal("SCORE 0", Game.Text("Score"));
        Assert.Equal(1f, Game.Get<CanvasGroup>("HUD").alpha);
        Assert.True(Game.Active("Intro"));
        Assert.Same(play.MainCar, Game.Get<bl_MiniMap>("MapView").m_Target);
        Assert.Same(play.MainCar.transform, Game.Get<VehicleCameraController>("CarCamera").target);
        Assert.Equal(100f, Game.Get<vHUDController>("HUDController").health);
    }

    /// <summary>
    /// Collects the vHitBox of each direct child and skips children that have none.
    /// </summary>
    static vHitBox[] HitBoxes(GameObject g) =>
        Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).GetComponent<vHitBox>()).Where(h => h != null).ToArray();

    [Fact]
    public void LaterLevelsLoadTheirOwnEnemiesAtTheirHitValuesWithoutTheIntro()
    {
        GamePlay play = Game.Level(7);
        Assert.Equal(new[] { "EnemyAI1(Clone)", "EnemyAI0(Clone)" }, play.Enmey.Select(e => e.name));
        Assert.Equal("2", Game.Text("Enemies"));
        Assert.False(Game.Active("Intro"));
        foreach (GameObject enemy in play.Enmey)
            Assert.Equal(new[] { 65, 65, 65, 65 }, HitBoxes(enemy).Select(h => h.damagePercentage));
        Assert.Equal(new[] { 80, 80, 80, 80 }, HitBoxes(play.MainPlayer).Select(h => h.damagePercentage));
    }

    [Fact]
    public void DrivingKnocksPropsOverTheRingPausesWithTheFightMessageAndTheRoadsEndFails()
    {
        GamePlay play = Game.Level(1);
        // Props hit by the car lose their collider and fall below y -1 within a second, and they
        // are gone 2.1 s later.
        Game.Run("trigger PlayerCar0(Clone) RoadProps", "wait 1");
        Assert.False(Game.Get<Collider>("RoadProps").enabled);
        Assert.True(Game.Find("RoadProps").transform.position.y < -1f);
        Game.Run("wait 2.1");
        Assert.False(Game.Active("RoadProps"));

        Game.Run("trigger PlayerCar0(Clone) Ring");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.Active("FightMsg"));
        // Passes whether the HUD is inactive or only non-interactable.
        Assert.False(Game.Active("HUD") && Game.Get<CanvasGroup>("HUD").interactable);
        Assert.False(Game.Active("BG_0_0(Clone)"));
        // The ring pause freezes the car's rigidbody but leaves the enemy's agent enabled.
        Assert.True(play.MainCar.GetComponent<RigidbodyPause>().pause);
        Assert.True(play.Enmey[0].GetComponent<NavMeshAgent>().enabled);
        Assert.Equal("FightMusic", Game.Get<AudioSource>("LevelSound").clip.name);

        Game.Level(1);
        Game.Run("trigger PlayerCar0(Clone) TheEnd");
        Assert.Equal("LEVEL FAILED", Game.Text("Title"));
        Assert.True(Game.Active("EndPanel"));
        Assert.True(Game.Get<RigidbodyPause>("PlayerCar0(Clone)").pause);
    }

    [Fact]
    public void FightStartPutsTheFighterAtTheCarWithFullHealthAndTheControlsCameraAndMapOnIt()
    {
        GamePlay play = Game.Level(1);
        // The car is at z 120 and the fighter at 40 health before the fight, so the fighter must
        // appear at z 120 with its health reset to 100.
        Game.Run("set PlayerCar0(Clone) Transform.localPosition 0,0,120", "set player0(Clone) vThirdPersonController.currentHealth 40",
            "trigger PlayerCar0(Clone) Ring", "click Btn_FStart");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Active("PlasmaExplosionEffect(Clone)"));
        Assert.True(Game.Active("HUD") && Game.Active("Controls") && Game.Active("MiniMap"));
        Game.Run("wait 0.3");
        Assert.True(play.MainPlayer.activeSelf);
        Assert.False(play.MainCar.activeSelf);
        Assert.Equal(120f, play.MainPlayer.transform.position.z);
        Assert.Equal(100f, play.cc.currentHealth);
        Assert.True(Game.Active("FighterControls") && !Game.Active("CarControls"));
        Assert.True(Game.Active("FighterCamera") && !Game.Active("CarCamera"));
        Assert.Same(play.MainPlayer, Game.Get<bl_MiniMap>("MapView").m_Target);
        // The explosion effect is gone within 2.3 s of waits.
        Game.Run("wait 2");
        Assert.False(Game.Active("PlasmaExplosionEffect(Clone)"));
    }

    [Fact]
    public void EachDeadEnemyScoresOnceAndCountsDownAndTheLastCompletesTheLevel()
    {
        // Level 7 with progress 6 and 100 coins, so clearing it should raise progress to 7.
        GamePlay play = Game.Level(7, 0, ("Player0Level", 6), ("SCORE", 100));
        // Setting health to 0 kills the enemy, and the 2.5 s wait lets the death be counted.
        Game.Run("set EnemyAI1(Clone) v_AIController.currentHealth 0", "wait 2.5");
        int score = Game.Pref("SCORE");
        // Each kill adds 20 to 49 points, so the score moves from 100 into the range 120 to 149.
        Assert.InRange(score, 120, 149);
        Assert.Equal("1", Game.Text("Enemies"));
        Assert.False(Game.Get<bl_MiniMapItem>("EnemyAI1(Clone)").visible);
        Game.Run("wait 2");
        // Another 2 s changes nothing: a dead enemy scores only once, and the level is not
        // complete yet.
        Assert.Equal(score, Game.Pref("SCORE"));
        Assert.False(Game.Active("EndPanel"));

        Game.Run("set EnemyAI0(Clone) v_AIController.currentHealth 0", "wait 2.5");
        Assert.InRange(Game.Pref("SCORE"), score + 20, score + 49);
        Assert.Equal("LEVEL COMPLETED", Game.Text("Title"));
        Assert.Equal(7, Game.Pref("Player0Level"));
        // score_txt shows the points earned in this level: the final SCORE minus the starting 100.
        Assert.Equal(Game.Pref("SCORE") - 100 + "", Game.Text("score_txt"));
    }

    [Fact]
    public void TheFightersDeathFailsTheLevelAndRestoresItsSavedHealth()
    {
        Game.Level(2);
        PlayerPrefs.SetFloat("Player0Health", 30f);
        Game.Run("set player0(Clone) vThirdPersonController.currentHealth 0", "wait 2");
        Assert.Equal("LEVEL FAILED", Game.Text("Title"));
        // Dying resets Player0Health to 100 and leaves progress at 0.
        Assert.Equal(100f, PlayerPrefs.GetFloat("Player0Health"));
        Assert.Equal(0, Game.Pref("Player0Level"));
    }

    [Fact]
    public void LevelCompleteAdvancesProgressOnlyFromTheHighestLevelAndLevelTwentyIsTheGameWin()
    {
        // Level 20 spawns three enemies; two share the name EnemyAI0(Clone), and the third set
        // command addresses the second of them with #2.
        Game.Level(20, 1, ("Player1Level", 19));
        Assert.Equal(3, Game.Get<GamePlay>("GameManager").Enmey.Length);
        Game.Run("set EnemyAI1(Clone) v_AIController.currentHealth 0", "set EnemyAI0(Clone) v_AIController.currentHealth 0",
            "set EnemyAI0(Clone)#2 v_AIController.currentHealth 0", "wait 3");
        Assert.Equal("GAME WIN", Game.Text("Title"));
        // Clearing level 20 from progress 19 saves 20 and titles the panel GAME WIN.
        Assert.Equal(20, Game.Pref("Player1Level"));

        Game.Level(3, 1, ("Player1Level", 5));
        // Completing level 3 with progress 5 leaves progress at 5, since only the highest level
        // reached advances it.
        Game.Run("call GameManager UI_Manager.LevelComplete");
        Assert.Equal("LEVEL COMPLETED", Game.Text("Title"));
        Assert.Equal(5, Game.Pref("Player1Level"));
    }

    [Fact]
    public void OnlyTheFirstOfFailAndCompleteRuns()
    {
        Game.Level(1);
        // Whichever of fail and complete comes first sets the title and the second is ignored, so
        // progress stays at 0.
        Game.Run("trigger PlayerCar0(Clone) TheEnd", "call GameManager UI_Manager.LevelComplete");
        Assert.Equal("LEVEL FAILED", Game.Text("Title"));
        Assert.Equal(0, Game.Pref("Player0Level"));

        Game.Level(1);
        Game.Run("call GameManager UI_Manager.LevelComplete", "trigger PlayerCar0(Clone) TheEnd");
        Assert.Equal("LEVEL COMPLETED", Game.Text("Title"));
    }
}
