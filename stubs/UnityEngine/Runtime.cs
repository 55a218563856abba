// Stand-in for Unity's runtime types: Time, coroutines and their yield instructions, Debug, Application, the
// inspector attributes, Gizmos (editor only: draws nothing) and UnityEvent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// These are plain writable fields in this stub. In Unity, deltaTime, unscaledDeltaTime,
        /// time, unscaledTime and frameCount are read-only properties, and only timeScale and
        /// fixedDeltaTime can be set.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal float waitUntil;
        internal bool stopped, done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        /// <summary>
        /// keepWaiting is always false here, so waitTime is ignored and the wait ends on its first
        /// check, unlike Unity, which waits that many unscaled seconds.
        /// </summary>
        public override bool keepWaiting { get { return false; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("exception: " + exception); }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                if (EngineLoop.dataPath == null)
                    EngineLoop.dataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
                Directory.CreateDirectory(EngineLoop.dataPath);
                return EngineLoop.dataPath;
            }
        }
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the platform's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open url " + url); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// Persistent calls (target, method name and an optional argument) are what a scene wires; they are
    /// serialized, so Instantiate points them at the copy.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        [Serializable]
        public class PersistentCall
        {
            public Object target;
            public string methodName;
            public object argument;
        }
        [SerializeField] private List<PersistentCall> calls = new List<PersistentCall>();

        /// <summary>Not Unity's: how the Player wires what the scene would.</summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }
        public void Invoke()
        {
            foreach (PersistentCall c in calls.ToArray())
            {
                if (c.target == null) continue;
                int n = c.argument == null ? 0 : 1;
                MethodInfo m = null;
                for (Type t = c.target.GetType(); t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        // Bound by name and by the argument's type, as Unity binds a persistent call.
                        if (x.Name == c.methodName && x.GetParameters().Length == n && (n == 0 || x.GetParameters()[0].ParameterType.IsInstanceOfType(c.argument))) m = x;
                if (m == null) throw new MissingMethodException(c.target.GetType().Name, c.methodName);
                EngineLoop.Call(c.target, m, n == 0 ? null : new[] { c.argument });
            }
        }
    }
}

namespace UnityEngine.UI
{
    // src only names this namespace in using lines.
    internal static class Namespace { }
}
