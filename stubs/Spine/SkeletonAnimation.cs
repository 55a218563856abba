// Stand-in for Spine-Unity's SkeletonAnimation component and its inspector attributes. The Player
// declares each skeleton's animations with DeclareAnimation; Update plays them on scaled time.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;
        [SerializeField] private string animationName;
        [SerializeField] private SkeletonData skeletonData = new SkeletonData();
        [NonSerialized] private Skeleton skeleton;
        [NonSerialized] private AnimationState state;

        public Skeleton Skeleton => skeleton ?? (skeleton = new Skeleton(skeletonData));
        public AnimationState AnimationState => state ?? (state = new AnimationState(skeletonData));

        /// <summary>Plays the named animation on track 0 with the current loop setting.</summary>
        public string AnimationName
        {
            set
            {
                animationName = value;
                AnimationState.SetAnimation(0, value, loop);
            }
        }

        /// <summary>
        /// For the Player: declares one of this skeleton's animations, its duration in seconds and
        /// its named events at their times, e.g. DeclareAnimation("attack", 0.8f, (0.5f, "hit")).
        /// </summary>
        public void DeclareAnimation(string name, float duration, params (float time, string name)[] events)
        {
            var animation = new Animation(name, duration);
            foreach (var (time, eventName) in events) animation.events.Add(new Event(new EventData(eventName), time));
            animation.events.Sort((a, b) => a.time.CompareTo(b.time));
            skeletonData.animations[name] = animation;
        }

        private void Awake()
        {
            if (!string.IsNullOrEmpty(animationName)) AnimationState.SetAnimation(0, animationName, loop);
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }

    public class SpineAnimation : Attribute
    {
    }

    public class SpineEvent : Attribute
    {
    }

    public class SpineSkin : Attribute
    {
    }
}
