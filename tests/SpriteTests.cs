/*
 * Steps a three-image sprite at 5 fps and 0.1 s a frame, so each image holds two steps, and checks
 * wrapping, pausing through enabled, and the empty case. The expected list shows sprite 3 giving
 * way to sprite 1 after six steps.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpriteTests
{
    [Fact]
    public void AnimationWrapsAtItsFpsAndResumesWhereItStopped()
    {
        GameObject sprite = Program.BuildSprite(3);
        SpriteRenderer renderer = sprite.GetComponent<SpriteRenderer>();
        List<string> shown = new List<string> { renderer.sprite.name };
        for (int frame = 0; frame < 8; frame++) {
            FrameLoop.Step(Program.FrameTime);
            shown.Add(renderer.sprite.name);
        }
        Assert.Equal(new[] { "sprite 1", "sprite 1", "sprite 2", "sprite 2", "sprite 3", "sprite 3", "sprite 1", "sprite 1", "sprite 2" }, shown);

        AnimateSprite animation = sprite.GetComponent<AnimateSprite>();
        animation.enabled = false;
        FrameLoop.Step(Program.FrameTime);
        FrameLoop.Step(Program.FrameTime);
        Assert.Equal("sprite 2", renderer.sprite.name);
        animation.enabled = true;
        // Re-enabling shows the next image at once, without a step.
        Assert.Equal("sprite 3", renderer.sprite.name);

        animation.enabled = false;
        animation.enabled = true;
        FrameLoop.Step(Program.FrameTime);
        FrameLoop.Step(Program.FrameTime);
        // Two steps after an immediate off and on must show sprite 1.
        Assert.Equal("sprite 1", renderer.sprite.name);
        // Deactivation stops its coroutines and drops it from the active set, so later tests'
        // steps leave it alone.
        sprite.SetActive(false);
    }

    [Fact]
    public void WithNoFramesNothingIsShown()
    {
        // With zero frames the renderer's sprite must stay null after a step.
        GameObject sprite = Program.BuildSprite(0);
        FrameLoop.Step(Program.FrameTime);
        Assert.Null(sprite.GetComponent<SpriteRenderer>().sprite);
    }
}
