/*
 * Drives the tap-to-move fight and the effect components through screen taps and single frames.
 * Tap maps a world point to a screen point with the main camera and sends it as a tap command. The
 * invariant format keeps decimal points as dots whatever the culture. Each check reads states, HP,
 * transforms or material offsets after a set amount of simulated time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tap-to-move fight and the effect components.</summary>
public class TapMoveEffectsTest : GameTest
{
    static T Get<T>(string name) => Commands.Find(name).GetComponent<T>();

    /// <summary>Taps the screen point where the main camera sees that world point.</summary>
    void Tap(Vector3 world)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(world);
        Run(FormattableString.Invariant($"tap {s.x} {s.y}"));
    }

    [Fact]
    public void TapMovesAttacksAndEnemiesRespawn()
    {
        Start("TapMove");
        PlayerFSM player = Get<PlayerFSM>("Player");
        EnemyFSM near = Get<EnemyFSM>("Enemy1"), far = Get<EnemyFSM>("Enemy2");

        // Tapping this point leaves the player idle. A tap on the ground at (2, 0, −2) is walked
        // to within 0.05 in 1 s.
        Tap(new Vector3(5, 2, 0));
        Assert.Equal(CharacterState.Idle, player.state);
        Tap(new Vector3(2, 0, -2));
        Run("wait 1");
        Assert.Equal(CharacterState.Idle, player.state);
        Assert.True(Vector3.Distance(player.transform.position, new Vector3(2, 0, -2)) < 0.05f);

        // Tapping just above an enemy sends the player to attack it.
        Tap(near.transform.position + Vector3.up);
        Run("wait 2");
        Assert.Equal(CharacterState.Attack, player.state);
        int hp = near.currentHP;
        // The skill must take at least 10 HP from the near enemy and leave the far one at its full
        // 30.
        Run("call Player UseSkill1");
        Run("wait 1.5");
        Assert.True(near.currentHP <= hp - 10);
        Assert.Equal(30, far.currentHP);

        Tap(near.transform.position + Vector3.up);
        // This waits up to 50 × 0.1 s for the enemy to die. Its HUD bar then shows red with an
        // empty fill.
        for (int i = 0; i < 50 && !near.IsDead(); i++) Run("wait 0.1");
        Assert.Contains("Enemy1Hud/HpBar(Clone) image (1.00, 0.00, 0.00, 1.00) fill 0.00", Show());
        Assert.True(player.currentHP < 100);
        // The dead enemy is hidden by 3.1 s and back 3 s later with 30 HP and a full bar, near
        // (−4, 0, 4).
        Run("wait 3.1");
        Assert.False(near.gameObject.activeSelf);
        Run("wait 3");
        Assert.True(near.gameObject.activeSelf);
        Assert.Equal(30, near.currentHP);
        Assert.True(Vector3.Distance(near.transform.position, new Vector3(-4, 0, 4)) < 0.5f);
        Assert.Contains("Enemy1Hud/HpBar(Clone) image (1.00, 0.00, 0.00, 1.00) fill 1.00", Show());
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void EffectsShakeSpinScrollFadeAndExpire()
    {
        Start("EffectTest");
        Run("tap 640 360");
        GameObject hit = Commands.Find("HitEffect(Clone)");
        ParticleSystem particles = hit.transform.GetComponentInChildren<ParticleSystem>();
        Run("wait 0.1");
        // Turning IsVisible off stops the particles emitting, and turning it back on starts them
        // again.
        hit.GetComponent<EffectSettings>().IsVisible = false;
        Run("wait 0.1");
        Assert.False(particles.emissionEnabled);
        hit.GetComponent<EffectSettings>().IsVisible = true;
        Run("wait 0.1");
        Assert.True(particles.emissionEnabled);
        Run("tap 640 360");
        Run("wait 1");
        // A second tap brings the larger effect. One second later, the first effect has been
        // destroyed, so Unity's comparison with null is true.
        Assert.True(hit == null);
        Commands.Find("BigHitEffect(Clone)");

        // In the battle, a shot that hits the player shakes the camera, and the player's missile model spins.
        Start("BlizzardCanyon");
        Run("wait 0.1");
        Transform cam = Camera.main.transform;
        Vector3 at = cam.position;
        float full = Player.instance.ability.Hp;
        // The loop steps up to 1000 frames until the player first loses HP. One more frame lets
        // the shake move the camera, and 0.1 s later the camera is back where it started.
        for (int i = 0; i < 1000 && Player.instance.ability.Hp == full; i++) Engine.Frame();
        Engine.Frame();
        Assert.NotEqual(at, cam.position);
        Run("wait 0.1");
        Assert.Equal(at, cam.position);
        Transform model = null;
        // The loop searches each frame until a rotating missile model exists.
        for (int i = 0; i < 1000 && model == null; i++, Engine.Frame())
            model = UnityEngine.Object.FindObjectsOfType<ObjectRotation>().FirstOrDefault()?.transform;
        Quaternion turned = model.rotation;
        Engine.Frame();
        // One frame turns the model by 720 degrees per second × FrameSeconds, within 1 degree.
        Assert.Equal(720 * Engine.FrameSeconds, Quaternion.Angle(turned, model.rotation), 1);

        Start("Logo");
        Run("wait 7");
        Material sky = Commands.Find("SkyBackground").GetComponent<MeshRenderer>().material;
        float offset = sky.GetTextureOffset("_MainTex").y;
        Run("wait 1");
        // The sky texture's y offset falls by 0.05 in 1 s.
        Assert.Equal(offset - 0.05f, sky.GetTextureOffset("_MainTex").y, 3);
        Assert.Equal(0, Engine.Errors);
    }
}
