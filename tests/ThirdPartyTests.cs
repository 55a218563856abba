using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>The third-party stand-ins, through the game's own classes where one calls them.</summary>
public class ThirdPartyTests
{
    static void Run(float seconds, float dt = 0.05f)
    {
        for (float t = 0; t < seconds - dt / 2; t += dt) EngineLoop.Step(dt);
    }

    static Character_Animation Unit(out SkeletonAnimation skeleton, List<string> log)
    {
        var go = new GameObject("unit");
        skeleton = go.AddComponent<SkeletonAnimation>();
        skeleton.DeclareAnimation("attack", 1f, (0.5f, "hit"));
        skeleton.DeclareAnimation("idle", 2f);
        var animation = go.AddComponent<Character_Animation>();
        EngineLoop.SetField(animation, "skeletonAnimation", skeleton);
        animation.AddEvent((entry, e) => log.Add(entry.Animation.Name + ":" + e.Data.Name));
        animation.AddEventComplete(entry => log.Add(entry.Animation.Name + ":complete"));
        return animation;
    }

    [Fact]
    public void SpineLoopRaisesItsEventAndCompleteOnEveryLoopAtScaledTime()
    {
        var log = new List<string>();
        Character_Animation unit = Unit(out _, log);
        unit.CallAnimation("attack", true);
        Run(2.3f);
        Assert.Equal(new[] { "attack:hit", "attack:complete", "attack:hit", "attack:complete" }, log);

        log.Clear();
        Time.timeScale = 2;
        unit.speedAnimation = 0.5f;
        Run(0.5f);
        Time.timeScale = 1;
        Assert.Equal(new[] { "attack:hit" }, log);
        Assert.Equal(2f, unit.GetDuration("idle"));
    }

    [Fact]
    public void SpineQueuedAnimationFollowsAndClearedTracksStayQuiet()
    {
        var log = new List<string>();
        Character_Animation unit = Unit(out _, log);
        unit.CallAnimation("attack", false);
        unit.AddAnimation("idle", true);
        Run(3.2f);
        Assert.Equal(new[] { "attack:hit", "attack:complete", "idle:complete" }, log);

        log.Clear();
        unit.ClearAnimation();
        unit.ForceAnimation("attack", true);
        Run(3f);
        Assert.Equal(new[] { "attack:hit", "attack:complete" }, log.FindAll(s => s.StartsWith("attack")));
        Assert.Throws<ArgumentException>(() => unit.CallAnimation("missing", false));
    }
}
