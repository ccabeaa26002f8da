/*
 * Checks that a flame built switched off keeps its collider and particle emission in step, with
 * both turning on and then off again on successive triggers.
 */
using UnityEngine;
using Xunit;

public class FlameTests
{
    [Fact]
    public void TriggeredTogglesColliderAndEmissionTogether()
    {
        Flame flame = Scene.Flame(false);
        ParticleSystem emission = flame.GetComponent<ParticleSystem>();
        BoxCollider collider = flame.GetComponent<BoxCollider>();
        Assert.False(collider.enabled || emission.enableEmission);

        flame.Triggered();
        Assert.True(collider.enabled && emission.enableEmission);
        flame.Triggered();
        Assert.False(collider.enabled || emission.enableEmission);
    }
}
