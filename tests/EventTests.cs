/*
 * Fires animation and scene events by name through call commands on a fighting level, then checks
 * the visible effect of each. These cover the AI and health bar switching, the fight message and
 * pause, the ring colliders, the HUD texts, the intro on time up, and the weapon and camera swaps.
 */
using Invector;
using UnityEngine;
using Xunit;

public class EventTests
{
    [Fact]
    public void SceneAndAnimationEventsWakeEnemiesPlaceRingsSwapWeaponsAndCamerasAndUpdateTheHud()
    {
        GamePlay play = Game.Level(1);
        Game.Run("trigger PlayerCar0(Clone) Ring", "click Btn_FStart", "wait 0.3", "call GameManager GamePlay.EnableAiScript");
        Assert.True(play.Enmey[0].GetComponent<v_AIController>().enabled);
        Assert.True(Game.Get<v_SpriteHealth>("HealthBar").enabled);
        Game.Run("call EnemyAI1(Clone) AiHealthCheck.disableHelathSprite");
        Assert.False(Game.Get<v_SpriteHealth>("HealthBar").enabled);

        // LoadCollider re-arms the ring, so the fighter's own trigger pauses the game again and
        // shows the fight message.
        Game.Run("call GameManager GamePlay.LoadCollider", "trigger player0(Clone) Ring", "wait 0.5");
        Assert.True(Game.Active("FightMsg"));
        Assert.Equal(0f, Time.timeScale);
        Game.Run("call player0(Clone) PlayerC.DisableCurrentCollider");
        Assert.False(Game.Active("BG_0_0(Clone)"));

        Game.Run("call GameManager UI_Manager.EnemyTextUpdate 3", "call GameManager UI_Manager.GetPoints");
        Assert.Equal("ENEMy 3", Game.Text("Enemies"));
        // The score text is "SCORE " plus a number; Substring(6) drops that prefix, and one award
        // is expected to be between 20 and 49 points.
        Assert.InRange(int.Parse(Game.Text("Score").Substring(6)), 20, 49);
        Game.Run("call GameManager UI_Manager.Timeup");
        Assert.True(Game.Active("Intro"));
        Assert.False(Game.Active("MiniMap"));

        Game.Run("call player0(Clone) weaponL.enableCurrectWeapon 1", "call GameManager CameraController.swapCamera");
        Assert.True(Game.Active("Axe") && !Game.Active("Sword"));
        Assert.True(Game.Active("CarCamera") && !Game.Active("FighterCamera"));
    }
}
