// Stand-in for Unity's scene and prefab files: helpers the Player's builders use to create objects with the
// game's components, set their serialized fields and wire button clicks as a scene would. Art is blank.
using System.Collections.Generic;
using TMPro;
using UIButton;
using UnityEngine;
using UnityEngine.Events;

static class Build
{
    /// <summary>Layer names by number; a builder may add its own before Program hands them to the engine.</summary>
    public static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

    /// <summary>A new GameObject under parent at a local position.</summary>
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>Adds a component and sets serialized fields given as name, value pairs.</summary>
    public static T Add<T>(this GameObject g, params object[] fields) where T : Component
    {
        T c = g.AddComponent<T>();
        Set(c, fields);
        return c;
    }

    /// <summary>Sets serialized fields given as name, value pairs.</summary>
    public static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            EngineLoop.SetField(target, (string)fields[i], fields[i + 1]);
    }

    public static GameObject Off(this GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>A blank sprite on its own child, as art sits in the scenes.</summary>
    public static SpriteRenderer Art(Transform parent, string name = "Art")
    {
        return Obj(name, parent).Add<SpriteRenderer>("sprite", new Sprite());
    }

    public static TextMeshPro Text(Transform parent, string name, string text = "", float x = 0, float y = 0)
    {
        TextMeshPro t = Obj(name, parent, x, y).Add<TextMeshPro>();
        t.text = text;
        return t;
    }

    /// <summary>A new ButtonAvatar button; its click calls method (with an optional argument) on target.</summary>
    public static ButtonAvatar Button(string name, Transform parent, float x, float y, Object target, string method, object argument = null, string label = null)
    {
        GameObject g = Obj(name, parent, x, y);
        if (label != null) Text(g.transform, "Label", label);
        return Button(g, target, method, argument);
    }

    /// <summary>Makes an object a ButtonAvatar button with a collider and blank art.</summary>
    public static ButtonAvatar Button(GameObject g, Object target, string method, object argument = null)
    {
        g.Add<BoxCollider2D>("size", new Vector2(1, 1));
        var click = new UnityEvent();
        if (target != null) click.AddPersistentListener(target, method, argument);
        return g.Add<ButtonAvatar>("avatar", Art(g.transform), "sprites", new[] { new Sprite(), new Sprite() }, "onClick", click);
    }

    /// <summary>An orthographic camera; a non-null tag registers it with CameraManager.</summary>
    public static Camera Camera(string name, string tagCamera, float x, float y, float depth, float size = 5)
    {
        GameObject g = Obj(name);
        g.transform.position = new Vector3(x, y, -10);
        Camera c = g.Add<Camera>("depth", depth, "orthographicSize", size);
        if (tagCamera != null) g.Add<CameraManager>("tagCamera", tagCamera);
        return c;
    }

    /// <summary>The button event system over the given cameras, front (highest depth) first.</summary>
    public static ButtonEventSystem EventSystem(params Camera[] cameras)
    {
        return Obj("EventSystem").Add<ButtonEventSystem>("listCamera", new List<Camera>(cameras));
    }

    /// <summary>A clip player with its clips: (name, length, events as time, method pairs).</summary>
    public static T Clips<T>(GameObject g, params (string clip, float length, (float, string)[] events)[] clips) where T : Component
    {
        T c = g.GetComponent<T>() ?? g.AddComponent<T>();
        foreach (var clip in clips) EngineLoop.AddClip(g, clip.clip, clip.length, clip.events ?? new (float, string)[0]);
        return c;
    }
    public static (string, float, (float, string)[]) Clip(string name, float length, params (float, string)[] events)
    {
        return (name, length, events);
    }

    /// <summary>An inactive Board: its Open clip plays when shown and ends with OnOpen; Close ends with Off.</summary>
    public static Board Board(string name, Transform parent, float x, float y)
    {
        GameObject g = Obj(name, parent, x, y);
        g.Off();
        Clips<Animation>(g, Clip("Open", 0.3f, (0.3f, "OnOpen")), Clip("Close", 0.3f, (0.3f, "Off")));
        return g.Add<Board>();
    }

    /// <summary>The scene's sound player and loading curtain: LoadingManager with its LoadingScene child.</summary>
    public static LoadingManager Common(float uiX, float uiY)
    {
        Obj("AudioManager").Add<AudioManager>();
        GameObject manager = Obj("LoadingManager", null, uiX, uiY);
        GameObject curtain = Obj("LoadingScene", manager.transform).Off();
        Clips<Animator>(curtain,
            Clip("Open", 1f, (0f, "OnOpen"), (1f, "OpenComplete")),
            Clip("Close", 1f, (0.1f, "Load"), (1f, "AllowLoadScene")));
        Art(curtain.transform);
        return manager.Add<LoadingManager>("loadingScene", curtain.Add<LoadingScene>());
    }
}
