// Stand-in for Unity's renderers and animation: renderers draw nothing; Animator and Animation play clips
// that the Player declares (EngineLoop.AddClip), with named events called on the object's components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool enabledValue = true;
        [SerializeField] private Material materialValue;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public Material material { get { return materialValue ?? (materialValue = new Material()); } set { materialValue = value; } }
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
        public bool flipX;
    }
    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] positions = new Vector3[0];
        public int positionCount { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPositions(Vector3[] positions) { Array.Copy(positions, this.positions, Math.Min(positions.Length, this.positions.Length)); }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Does nothing here, whereas Unity advances or restarts the particle system by t seconds.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { }
    }

    [Serializable]
    public class AnimationClipInfo
    {
        public string name;
        public float length;
        public List<float> eventTimes = new List<float>();
        public List<string> eventMethods = new List<string>();
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    /// <summary>Plays one clip at a time; the first declared clip is the default, played when enabled.</summary>
    public class ClipPlayer : Behaviour, ITicking
    {
        [SerializeField] internal List<AnimationClipInfo> clips = new List<AnimationClipInfo>();
        internal AnimationClipInfo current;
        internal float clipTime;
        internal bool unscaled;

        void OnEnable() { if (clips.Count > 0) Play(clips[0].name); }
        public void Play(string clip)
        {
            current = clips.FirstOrDefault(c => c.name == clip);
            clipTime = 0;
            if (current == null) Debug.LogWarning(gameObject.name + " has no clip " + clip);
            else Fire(-1, 0);
        }
        void ITicking.Tick()
        {
            if (current == null) return;
            float was = clipTime;
            clipTime += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            Fire(was, clipTime);
        }
        void Fire(float from, float to)
        {
            AnimationClipInfo clip = current;
            for (int i = 0; i < clip.eventTimes.Count && clip == current && isActiveAndEnabled; i++)
                if (clip.eventTimes[i] > from && clip.eventTimes[i] <= to)
                    // A clip that keys the object's active state (m_IsActive) off is declared as that event.
                    if (clip.eventMethods[i] == "m_IsActive") gameObject.SetActive(false);
                    else foreach (Component c in gameObject.components.ToList())
                    {
                        var m = EngineLoop.FindMethod(c.GetType(), clip.eventMethods[i]);
                        if (m != null) EngineLoop.Call(c, m, null);
                    }
            if (clip == current && to >= clip.length) current = null;
        }
    }
    public class Animator : ClipPlayer
    {
        public AnimatorUpdateMode updateMode { get { return unscaled ? AnimatorUpdateMode.UnscaledTime : AnimatorUpdateMode.Normal; } set { unscaled = value == AnimatorUpdateMode.UnscaledTime; } }
        /// <summary>A bool parameter chooses the clip named "Name:True" or "Name:False".</summary>
        public void SetBool(string name, bool value) { Play(name + ":" + value); }
    }
    public class Animation : ClipPlayer { }
}
