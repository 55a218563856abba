// Stand-in for Unity's orthographic Camera, Screen and Input (mouse and touches, set by the Player).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float depth;
        public static Camera[] allCameras { get { return EngineLoop.sceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Camera>().Where(c => c.enabled).ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        float Unit { get { return orthographicSize * 2 / Screen.height; } }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * Unit, c.y + (position.y - Screen.height / 2f) * Unit, c.z + position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / Unit + Screen.width / 2f, (position.y - c.y) / Unit + Screen.height / 2f, position.z - c.z);
        }
        /// <summary>Orthographic: the ray goes straight into the screen, so its 2D direction is zero.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1)); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static bool held, wasHeld;
        static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

        /// <summary>Not Unity's: the Player moves and presses the mouse.</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            held = pressed;
        }
        /// <summary>Not Unity's: the Player puts fingers on the screen (none lifts them all).</summary>
        public static void SetTouches(params Vector2[] positions)
        {
            touches = positions.Select(p => new Touch { position = p }).ToArray();
        }
        internal static void EndFrame() { wasHeld = held; }
    }
}

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { NamePhonePad }

    /// <summary>The device keyboard: there is none here, so an opened keyboard is confirmed at once with the text the
    /// Player typed for it, else its text unchanged.</summary>
    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done, Canceled }
        public string text;
        public Status status = Status.Done;
        static string typed;
        /// <summary>Not Unity's: the Player types what the next keyboard returns.</summary>
        public static void Type(string text) { typed = text; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            var keyboard = new TouchScreenKeyboard { text = typed ?? text };
            typed = null;
            return keyboard;
        }
    }
}
