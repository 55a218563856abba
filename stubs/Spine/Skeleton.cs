// Stand-in for the Spine runtime's Skeleton, SkeletonData, Animation and Event: the animations a
// skeleton has, with their durations and named events, as the Player declares them.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public SkeletonData Data { get; }
        private string skin;

        internal Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public void SetSkin(string skinName)
        {
            skin = skinName;
        }
    }

    /// <summary>Held like an asset, so a skeleton's clones share its declared animations.</summary>
    public class SkeletonData : ScriptableObject
    {
        internal readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

        /// <summary>Returns null when the skeleton has no animation of that name.</summary>
        public Animation FindAnimation(string animationName)
        {
            animations.TryGetValue(animationName, out Animation animation);
            return animation;
        }
    }

    public class Animation
    {
        public string Name { get; }
        public float Duration { get; }
        internal readonly List<Event> events = new List<Event>();

        internal Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }
    }

    public class Event
    {
        public EventData Data { get; }
        internal readonly float time;

        internal Event(EventData data, float time)
        {
            Data = data;
            this.time = time;
        }
    }

    public class EventData
    {
        public string Name { get; }

        internal EventData(string name)
        {
            Name = name;
        }
    }
}
