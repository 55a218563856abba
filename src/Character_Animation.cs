/*
 * Wraps a Spine SkeletonAnimation. CallAnimation replaces track 0 and remembers the name, and
 * AddAnimation queues one after it. ForceAnimation plays on track 1 over track 0 and then fades
 * that track out. The setters and these three play calls do nothing when no skeleton is assigned.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class Character_Animation : MonoBehaviour
{
    [SerializeField] SkeletonAnimation skeletonAnimation;

    string animationCurrent;

    public float speedAnimation { set { if (skeletonAnimation) skeletonAnimation.AnimationState.TimeScale = value; } }
    public Color color { set { if (skeletonAnimation) skeletonAnimation.GetComponent<Renderer>().material.SetColor("_Color", value); } }

    public string AnimationCurrent { get { return animationCurrent; } }

    public void ClearAnimation()
    {
        skeletonAnimation.AnimationState.ClearTracks();
    }

    public void CallAnimation(string animationName, bool loop)
    {
        if (skeletonAnimation)
        {
            animationCurrent = animationName;
            skeletonAnimation.AnimationState.SetAnimation(0, animationName, loop);
        }
    }

    public void AddAnimation(string animationName, bool loop)
    {
        if (skeletonAnimation)
        {
            // The new entry is delayed by the full length of the animation last set here, so it
            // follows one play of that animation.
            var timeCurrent = GetDuration(animationCurrent);

            skeletonAnimation.AnimationState.AddAnimation(0, animationName, loop, timeCurrent);
            // The stored name changes now, even though the queued animation starts later.
            animationCurrent = animationName;
        }
    }

    public void ForceAnimation(string animationName, bool loop)
    {
        if (skeletonAnimation)
        {
            var timeDuration = GetDuration(animationName);
            skeletonAnimation.AnimationState.SetAnimation(1, animationName, loop);
            // After the forced animation's duration, an empty animation with a 0.2 second mix
            // fades track 1 out and leaves track 0 showing.
            skeletonAnimation.AnimationState.AddEmptyAnimation(1, 0.2f, timeDuration);
        }
    }

    public float GetDuration(string animationName)
    {
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName).Duration;
    }

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        // Handlers accumulate, and nothing here removes them.
        skeletonAnimation.AnimationState.Event += onEvent;
    }

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        skeletonAnimation.AnimationState.Complete += onEvent;
    }
}
