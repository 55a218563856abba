// Stand-in for the Unity player: registers the scenes and prefabs built in code, loads GameStart, runs frames
// with a fixed step and plays typed commands from standard input (wait, tap, drag, pinch, type, show, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float Step = 0.02f;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static int Main(string[] args)
    {
        // The data folder (Application.persistentDataPath, PlayerPrefs): --data DIR, else $GAME_DATA, else ~/.game-data.
        int at = Array.IndexOf(args, "--data");
        Start(at >= 0 && at + 1 < args.Length ? args[at + 1] : null);
        Console.WriteLine("ready: scene " + SceneManager.GetActiveScene().name);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
            if (line == "quit") return 0;
        }
        Console.WriteLine(Run("quit"));
        return 0;
    }

    /// <summary>Registers the scenes and prefabs and loads GameStart; tests call this too.</summary>
    public static void Start(string dataPath)
    {
        if (dataPath != null) EngineLoop.SetDataPath(dataPath);
        EngineLoop.SetScreen(1280, 720);
        SceneStart.Register();
        SceneMenu.Register();
        ScenePlay.Register();
        EngineLoop.SetLayers(Build.layers.ToArray());
        SceneManager.LoadSceneAsync("GameStart");
        while (SceneManager.GetActiveScene().name != "GameStart") EngineLoop.Step(Step);
    }

    /// <summary>Plays one command line and returns its answer.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "wait": return Wait(float.Parse(rest, Inv));
                case "tap": return Press(rest, rest, 0);
                case "drag":
                    string[] ends = Ends(words.Skip(1).ToArray());
                    return Press(ends[0], ends[1], 10);
                case "pinch": return Pinch(float.Parse(rest, Inv));
                case "type":
                    TouchScreenKeyboard.Type(rest);
                    return "the next keyboard returns '" + rest + "'";
                case "show": return Show();
                case "quit":
                    EngineLoop.Quit();
                    return "quit: saved to " + Application.persistentDataPath;
                default: return "unknown command: " + words[0] + " (wait, tap, drag, pinch, type, show, quit)";
            }
        }
        catch (Exception e)
        {
            return "error: " + e.Message;
        }
    }

    static string Wait(float seconds)
    {
        int frames = Mathf.RoundToInt(seconds / Step);
        for (int i = 0; i < frames; i++) EngineLoop.Step(Step);
        return "waited " + (frames * Step).ToString("0.##", Inv) + " s: scene " + SceneManager.GetActiveScene().name;
    }

    /// <summary>Drag ends: "X Y X Y", or two words, each an object or "X,Y".</summary>
    static string[] Ends(string[] w)
    {
        if (w.Length == 4) return new[] { w[0] + " " + w[1], w[2] + " " + w[3] };
        if (w.Length == 2) return new[] { w[0].Replace(',', ' '), w[1].Replace(',', ' ') };
        throw new ArgumentException("drag FROM TO (objects, X,Y points, or X Y X Y)");
    }

    /// <summary>Presses at one end, moves over some frames and releases at the other, through the camera that shows each end.</summary>
    static string Press(string from, string to, int moves)
    {
        Vector3 a = ScreenPoint(from, out string what), b = ScreenPoint(to, out string whatTo);
        string hit = Hit(a);
        Input.SetMouse(a, true);
        EngineLoop.Step(Step);
        for (int i = 1; i <= moves; i++)
        {
            Input.SetMouse(Vector3.LerpUnclamped(a, b, i / (float)moves), true);
            EngineLoop.Step(Step);
        }
        Input.SetMouse(b, false);
        EngineLoop.Step(Step);
        return (moves == 0 ? "tapped " + what : "dragged " + what + " to " + whatTo) + ", pressed " + hit;
    }

    /// <summary>Two fingers about the screen's centre whose distance grows by SCALE over 20 frames; they stay 40 frames
    /// more, then lift. The mouse is pressed at their midpoint meanwhile, as Unity simulates it with touches.</summary>
    static string Pinch(float scale)
    {
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f), half = new Vector2(Screen.height / 8f, 0);
        string hit = Hit(centre);
        Input.SetMouse(centre, true);
        for (int i = 1; i <= 60; i++)
        {
            Vector2 d = half * Mathf.Lerp(1, scale, Mathf.Min(i / 20f, 1));
            Input.SetTouches(centre - d, centre + d);
            EngineLoop.Step(Step);
        }
        Input.SetTouches();
        Input.SetMouse(centre, false);
        EngineLoop.Step(Step);
        return "pinched by " + scale.ToString(Inv) + " about the screen's centre, pressed " + hit;
    }

    /// <summary>The screen point of an object (by name or path) or of a world point "X Y".</summary>
    static Vector3 ScreenPoint(string target, out string what)
    {
        string[] xy = target.Split(' ');
        Vector3 p;
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, Inv, out float x) && float.TryParse(xy[1], NumberStyles.Float, Inv, out float y))
        {
            p = new Vector3(x, y, 0);
            what = "(" + x.ToString(Inv) + ", " + y.ToString(Inv) + ")";
        }
        else
        {
            Transform t = Find(target) ?? throw new ArgumentException("no active object '" + target + "'");
            Collider2D col = t.GetComponent<Collider2D>();
            p = col != null ? col.bounds.center : t.position;
            what = Path(t);
        }
        Camera cam = CameraFor(p);
        what += " via " + cam.name;
        Vector3 s = cam.WorldToScreenPoint(p);
        return new Vector3(s.x, s.y, 0);
    }

    /// <summary>The frontmost camera whose view holds the point, else the one at the back.</summary>
    static Camera CameraFor(Vector3 p)
    {
        Camera[] cams = Camera.allCameras.OrderByDescending(c => c.depth).ToArray();
        foreach (Camera c in cams)
        {
            Vector3 d = p - c.transform.position;
            if (Mathf.Abs(d.x) <= c.orthographicSize * Screen.width / Screen.height && Mathf.Abs(d.y) <= c.orthographicSize)
                return c;
        }
        return cams.Last();
    }

    /// <summary>The collider that the pointer lands on, trying cameras front first as ButtonEventSystem does.</summary>
    static string Hit(Vector3 screen)
    {
        foreach (Camera c in Camera.allCameras.OrderByDescending(c => c.depth))
        {
            Ray ray = c.ScreenPointToRay(screen);
            RaycastHit2D h = Physics2D.Raycast(ray.origin, ray.direction);
            if (h.collider) return Path(h.collider.transform);
        }
        return "nothing";
    }

    /// <summary>An active object by path ("A/B/C", or its end) or by name; one with a collider first.</summary>
    static Transform Find(string target)
    {
        var all = UnityEngine.Object.FindObjectsOfType<Transform>()
            .Where(t => Path(t) == target || Path(t).EndsWith("/" + target) || t.name == target)
            .ToList();
        return all.FirstOrDefault(t => t.GetComponent<Collider2D>() != null && t.GetComponent<Collider2D>().enabled) ?? all.FirstOrDefault();
    }

    static bool IsBoard(Transform t)
    {
        return t.GetComponents<MonoBehaviour>().Any(b => b.GetType().Name.StartsWith("Board"));
    }
    static IEnumerable<Transform> Above(Transform t)
    {
        for (t = t.parent; t != null; t = t.parent) yield return t;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    /// <summary>The screen as text: scene, time scale, active boards and texts by path.</summary>
    static string Show()
    {
        var s = new System.Text.StringBuilder();
        s.AppendLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale.ToString(Inv));
        // A board is an object with a Board* component and no such object above it.
        var boards = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => IsBoard(t) && !Above(t).Any(IsBoard));
        foreach (Transform b in boards) s.AppendLine("board " + Path(b));
        Camera main = Camera.allCameras.OrderBy(c => c.depth).First();
        s.AppendLine("camera " + Path(main.transform) + " at " + main.transform.position.x.ToString("0.##", Inv) + ", "
            + main.transform.position.y.ToString("0.##", Inv) + ", size " + main.orthographicSize.ToString("0.##", Inv));
        foreach (TextMeshPro t in UnityEngine.Object.FindObjectsOfType<TextMeshPro>().Where(t => t.enabled))
            s.AppendLine("text " + Path(t.transform) + ": " + t.text);
        foreach (Hand h in UnityEngine.Object.FindObjectsOfType<Hand>())
        {
            // A point on the map with no collider is told by its place on the map.
            Vector3 at = CameraFor(h.transform.position).WorldToScreenPoint(h.transform.position), p = main.ScreenToWorldPoint(at);
            string hit = Hit(at);
            s.AppendLine("hand " + Path(h.transform) + " points at " + (hit != "nothing" ? hit : "(" + p.x.ToString("0.0", Inv) + ", " + p.y.ToString("0.0", Inv) + ")"));
        }
        // Art is blank; only a sprite given a name (a flag) is told apart.
        foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && r.sprite != null && !string.IsNullOrEmpty(r.sprite.name)))
            s.AppendLine("sprite " + Path(r.transform) + ": " + r.sprite.name);
        s.Append(ScenePlay.Units());
        s.Append(ScenePlay.HeroLine());
        return s.ToString().TrimEnd();
    }
}
