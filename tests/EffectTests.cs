/*
 * Checks effect scripts in loaded levels by reading transforms, animator flags, material offsets
 * and canvas alpha after timed waits. The coin row and arc, the spell spawner, the projectile, the
 * health bar, the road scroll, the fight message fade, the torch slider, the sword trail and the
 * menu's fighter and weapon preview are each compared with numbers derived from elapsed time or
 * saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void AnimatedCoinRowSwitchesOnOneCoinEveryFifthOfASecondAndTheArcLiesOnItsCircle()
    {
        Game.Level(2);
        // Picks the Spin animators whose grandparent is named New Game Object; the next assertion
        // expects them at z 0, 2, 4, 6 and 8.
        Animator[] row = Host.Objects.Where(g => g.name == "Spin" && g.transform.parent.parent.name == "New Game Object")
            .Select(g => g.GetComponent<Animator>()).ToArray();
        Assert.Equal(new[] { 0f, 2f, 4f, 6f, 8f }, row.Select(a => a.transform.position.z));
        Assert.Equal(new[] { true, false, false, false, false }, row.Select(a => a.enabled));
        // One more animator is switched on every 0.2 s: two are on after 0.2 s, all five after a
        // further 0.6 s, and by then CoinRow has switched itself off.
        Game.Run("wait 0.2");
        Assert.Equal(new[] { true, true, false, false, false }, row.Select(a => a.enabled));
        Assert.True(Game.Active("CoinRow"));
        Game.Run("wait 0.6");
        Assert.All(row, a => Assert.True(a.enabled));
        Assert.False(Game.Active("CoinRow"));

        Transform arc = Game.Find("CoinArc").transform;
        Assert.Equal(5, arc.childCount);
        for (int i = 0; i < 5; i++)
            Assert.Equal(2f, (arc.GetChild(i).position - arc.position).magnitude, 3);
        Assert.Equal(20f, arc.GetChild(1).eulerAngles.y - arc.GetChild(0).eulerAngles.y, 3);
    }

    [Fact]
    public void SpellProjectileAndHealthBarMoveTurnPulseAndExpire()
    {
        Game.Level(2);
        Assert.Equal(Camera.main.transform.eulerAngles, Game.Find("HealthBar").transform.eulerAngles);
        Assert.NotEqual(0f, Camera.main.transform.eulerAngles.x);

        Game.Run("call Projectile SC_Projectile.FireProjectile Torch", "call SpellSpawner SC_SpawnSpellLocationGround.SpawnSpell 3,4,5", "wait 0.1");
        Assert.Equal(0.5f, Game.Find("Projectile").transform.position.z, 3);
        Transform spell = Game.Find("PlasmaExplosionEffect(Clone)").transform;
        Assert.Equal("SpellSpawner", spell.parent.name);
        // Compared as strings so Vector3's rounded formatting absorbs float noise; the spell keeps
        // x 3 and z 5 from 3,4,5 but sits at y 0.
        Assert.Equal(new Vector3(3f, 0f, 5f).ToString(), spell.position.ToString());
        // A forward z of cos 5° means the spell is turned 5 degrees away from the world forward
        // axis.
        Assert.Equal(Mathf.Cos(5f * Mathf.Deg2Rad), spell.forward.z, 3);
        // Scale pulses as 1.5 raised to sin(10 × time): when the sine is 0 the scale is 1, and
        // when it is 1 the scale is 1.5.
        Assert.Equal(Mathf.Pow(1.5f, Mathf.Sin(Time.time * 10f)), spell.localScale.x, 3);
        Game.Run("wait 1.5");
        // After a further 1.5 s the spawned effect is gone.
        Assert.False(Game.Active("PlasmaExplosionEffect(Clone)"));
    }

    [Fact]
    public void RoadScrollsFightMessageFadesInAndOutAndTheTorchFollowsItsSlider()
    {
        Game.Level(2);
        Game.Run("wait 0.3");
        // The road offset follows -(t - 0.5) × 0.5; for example, at Time.time 0.9 the offset is
        // -0.2.
        Assert.Equal(-(Time.time - 0.5f) * 0.5f, Game.Get<Renderer>("Road").material.GetTextureOffset("_MainTex").x, 3);

        Game.Run("trigger PlayerCar0(Clone) Ring", "wait 0.1");
        // The ring starts the fight message fading in; after the 0.1 s wait its alpha is 0.05.
        Assert.Equal(0.05f, Game.Get<CanvasGroup>("FightMsg").alpha, 3);
        // The ring pauses the game at time scale 0, so it is set back to 1 before the longer
        // waits.
        Time.timeScale = 1f;
        Game.Run("wait 1.6");
        Assert.True(Game.Get<CanvasGroup>("FightMsg").alpha >= 1f);
        Game.Run("call FightMsg UI_Fade.FadeOutInvoke", "wait 1.7");
        Assert.True(Game.Get<CanvasGroup>("FightMsg").alpha <= 0f);

        // Dragging the torch slider to 1.5 is expected to set the light intensity to 1.5.
        Game.Run("drag 1.5");
        Assert.Equal(1.5f, Game.Get<Torchelight>("Torch").IntensityLight);
    }

    [Fact]
    public void SwordTrailStopsEmittingAndTheMenuPreviewShowsTheSavedFighterAndWeapon()
    {
        Game.Level(1);
        Game.Run("trigger PlayerCar0(Clone) Ring", "click Btn_FStart", "wait 0.3", "call player0(Clone) SwordFX.DisableFx");
        Assert.False(Game.Get<MeleeWeaponTrail>("Trail").Emit);

        // Clears prefs and reloads MainMenu, so only Player_num is set for the preview.
        Game.Fresh();
        PlayerPrefs.SetInt("Player_num", 3);
        Game.Run("call Menu Player_Weapon_manager.LoadPlayer", "call Menu Player_Weapon_manager.Loadweapon");
        // Player_num 3 shows Fighter2 alone, one below the saved number, and with no weapon pref
        // saved only Weapon0 shows.
        Assert.Equal(new[] { "Fighter2" }, Enumerable.Range(0, 4).Select(i => "Fighter" + i).Where(Game.Active));
        Assert.Equal(new[] { "Weapon0" }, Enumerable.Range(0, 4).Select(i => "Weapon" + i).Where(Game.Active));
    }
}
