// Stand-in for the Spine runtime's AnimationState: plays declared animations on tracks, raising
// Event at each event's time and Complete at the end of each loop. Nothing is posed or drawn.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        /// <summary>
        /// Only Complete and Event exist here; Spine's AnimationState also has Start, Interrupt,
        /// End and Dispose events, which this stub never raises.
        /// </summary>
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;
        public float TimeScale = 1f;

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        internal AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Replacing an entry raises no Interrupt or End and does no mixing, unlike Spine, which
        /// raises both for the entry it replaces.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(Find(animationName), loop);
            SetEntry(trackIndex, entry);
            return entry;
        }

        /// <summary>
        /// Queues after the track's last entry, starting when that entry has played for delay
        /// seconds; a delay of 0 or less counts back from that entry's end.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            return Queue(trackIndex, new TrackEntry(Find(animationName), loop), delay);
        }

        /// <summary>
        /// Queues an empty animation that lasts mixDuration and then leaves the track empty.
        /// </summary>
        public TrackEntry AddEmptyAnimation(int trackIndex, float mixDuration, float delay)
        {
            return Queue(trackIndex, new TrackEntry(new Animation("<empty>", mixDuration), false) { empty = true }, delay);
        }

        /// <summary>
        /// This only empties the slot, with no End or Dispose event for the cleared entry, unlike
        /// Spine.
        /// </summary>
        public void ClearTrack(int trackIndex)
        {
            if (trackIndex < tracks.Count) tracks[trackIndex] = null;
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) tracks[i] = null;
        }

        /// <summary>
        /// This is internal here, while Spine's Update is public.
        /// </summary>
        internal void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                float left = delta;
                while (entry != null)
                {
                    TrackEntry next = entry.next;
                    float step = next == null ? left : Math.Max(0f, Math.Min(left, next.delay - entry.time));
                    if (!Advance(i, entry, step)) break;
                    left -= step;
                    if (next != null && entry.time >= next.delay)
                    {
                        tracks[i] = entry = next;
                        continue;
                    }
                    if (entry.empty && entry.time >= entry.Animation.Duration) tracks[i] = null;
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the entry on by step, raising the events and loop ends it passes. Returns false
        /// when a listener has replaced or cleared the entry's track.
        /// </summary>
        private bool Advance(int trackIndex, TrackEntry entry, float step)
        {
            float from = entry.time, to = from + step, duration = entry.Animation.Duration;
            entry.time = to;
            if (step <= 0f || duration <= 0f) return true;
            int lastLoop = entry.loop ? (int)(to / duration) : 0;
            for (int k = Math.Max(0, (int)Math.Floor(from / duration)); k <= lastLoop; k++)
            {
                foreach (Event e in entry.Animation.events)
                {
                    float t = k * duration + e.time;
                    if (t < from || t >= to) continue;
                    Event?.Invoke(entry, e);
                    if (tracks[trackIndex] != entry) return false;
                }
                float end = (k + 1) * duration;
                if (end <= from || end > to) continue;
                Complete?.Invoke(entry);
                if (tracks[trackIndex] != entry) return false;
            }
            return true;
        }

        private TrackEntry Queue(int trackIndex, TrackEntry entry, float delay)
        {
            TrackEntry last = trackIndex < tracks.Count ? tracks[trackIndex] : null;
            if (last == null)
            {
                SetEntry(trackIndex, entry);
                entry.time = -Math.Max(0f, delay);
                return entry;
            }
            while (last.next != null) last = last.next;
            entry.delay = delay <= 0f ? delay + last.Animation.Duration : delay;
            last.next = entry;
            return entry;
        }

        private void SetEntry(int trackIndex, TrackEntry entry)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            tracks[trackIndex] = entry;
        }

        private Animation Find(string animationName)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            return animation;
        }
    }

    public class TrackEntry
    {
        public Animation Animation { get; }
        internal readonly bool loop;
        internal bool empty;
        internal float time, delay;
        internal TrackEntry next;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            this.loop = loop;
        }
    }
}
