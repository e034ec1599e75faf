/*
 * Builds each sample scene after the base restart, sets input or public fields, steps game time
 * and then checks bodies, particle systems, transforms and UI text. The level tests cover the jump
 * rules and the leaf particles. The effects tests cover timed removal, spinning, random
 * directions, movement and the orbiting camera, and the dropdown test covers both of its outcomes.
 */
using UnityEngine;
using Xunit;

/// <summary>The 2D level, the particle effects and the dropdown sample.</summary>
public class SceneTests : EngineTest
{
    [Fact]
    public void JumpPushesAGroundedBodyUpAndAnAirborneOneOnlyWhenAlwaysJumping()
    {
        var level = Scenes.BuildLevel();
        var body = level.body.GetComponent<Rigidbody2D>();
        Host.SetButton("Jump", true);
        Host.Step(0.25f);
        // Holding Jump gives a grounded body an upward velocity of 10.
        Assert.Equal(10, body.velocity.y);

        Host.Step(0.25f);
        // On the next step the body is airborne, so the held button adds nothing. Once
        // alwaysJumping is set it adds another 10, giving 20.
        Assert.Equal(10, body.velocity.y);
        level.body.alwaysJumping = true;
        Host.Step(0.25f);
        Assert.Equal(20, body.velocity.y);
    }

    [Fact]
    public void CollisionStartsTheLeaves()
    {
        var level = Scenes.BuildLevel();
        Host.Step(0.25f);
        level.leaves.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());

        Assert.True(level.leaves.LeafParticle.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void LoopedEffectStopsAfterItsDurationAndThenGoes()
    {
        var effect = Scenes.BuildEffects().effect;
        // With OnlyDeactivate set, the effect still plays at 2 s. At 3 s it is stopped, its mover
        // is disabled and its object is deactivated. Without the flag the object is removed after
        // 3 s.
        effect.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        Host.Step(1);
        Host.Step(1);
        Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
        Host.Step(1);
        Assert.False(effect.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(effect.GetComponent<CFX_Demo_Translate>().enabled);
        Assert.False(effect.activeSelf);

        Host.Restart();
        effect = Scenes.BuildEffects().effect;
        for (int second = 0; second < 3; second++) Host.Step(1);
        Assert.DoesNotContain(effect, Host.Objects);
    }

    [Fact]
    public void EffectsSpinPickDirectionsInTheirRangesAndMoveAlongTheirOwnAxis()
    {
        var effects = Scenes.BuildEffects();
        effects.randomDir.min = new Vector3(10, 100, 0);
        effects.randomDir.max = new Vector3(20, 110, 0);
        var translate = effects.effect.GetComponent<CFX_Demo_Translate>();
        translate.rotation = Vector3.up;
        Host.Step(0.5f);

        // 45 degrees after 0.5 s is 90 degrees a second.
        Assert.Equal(45, effects.spinner.transform.eulerAngles.y, 3);
        var direction = effects.randomDir.transform.eulerAngles;
        Assert.InRange(direction.x, 9.999f, 20.001f);
        Assert.InRange(direction.y, 99.999f, 110.001f);
        // The effect moves 15 units along its own forward in this half second. The other mover
        // ends at x 0, with z above 0 and at most 15.
        var expected = effects.effect.transform.forward * 15;
        Assert.Equal(expected.x, effects.effect.transform.position.x, 3);
        Assert.Equal(expected.z, effects.effect.transform.position.z, 3);
        var moved = effects.mover.transform.position;
        Assert.Equal(0, moved.x);
        Assert.InRange(moved.z, 0.001f, 15);
    }

    [Fact]
    public void CameraOrbitsItsCentreWhileRotatingIsOn()
    {
        var camera = Scenes.BuildEffects().camera;
        Host.Step(1);
        var orbited = camera.transform.position;
        // (-5, -8.660) lies 10 units from the origin in the xz plane.
        Assert.Equal(-5, orbited.x, 3);
        Assert.Equal(-8.660f, orbited.z, 3);

        // This flag is static and shared by every camera script, so the finally block turns it
        // back on for the other tests.
        CFX_Demo_RotateCamera.rotating = false;
        try
        {
            Host.Step(1);
            Assert.Equal(orbited, camera.transform.position);
        }
        finally
        {
            CFX_Demo_RotateCamera.rotating = true;
        }
    }

    [Fact]
    public void DropdownShowsBothValuesOrAskForASelection()
    {
        var dropdown = Scenes.BuildDropdown();
        Host.Step(0.25f);
        // Both dropdowns start at 0, and the button reports that as no selection.
        Host.Click(dropdown.button);
        Assert.Equal("Error: Please make a selection", dropdown.text.text);

        dropdown.withoutPlaceholder.value = 2;
        dropdown.withPlaceholder.value = 1;
        Host.Click(dropdown.button);
        Assert.Equal("Selected values:\n2 - 1", dropdown.text.text);
    }
}
