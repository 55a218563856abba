// Stand-in for the GamePlay scene file, continued: the match controls. The HUD's Pause and speed buttons, and
// the settings board that Pause opens, with BoardSettingsInGame, its mute icons and its BoardConfirm.
using UIButton;
using UnityEngine;
using UnityEngine.Events;

static partial class ScenePlay
{
    /// <summary>The HUD's Pause button and the speed button; ButtonSpeed hides the latter before map 4.</summary>
    static void Controls(GameObject hud, GamePlay_Control control)
    {
        Build.Button("Pause", hud.transform, 7.5f, 4.3f, control, "PauseGame").gameObject.layer = UI;
        var speedControl = control.gameObject.Add<GamePlay_SpeedGameControl>();
        ButtonAvatar speed = Build.Button("Speed", hud.transform, 6, 4.3f, speedControl, "ChangeSpeed");
        speed.gameObject.layer = UI;
        Build.Set(speedControl, "buttonSpeed", speed);
        speed.gameObject.Add<ButtonSpeed>("spriteRenderer", speed.GetComponentInChildren<SpriteRenderer>(), "col", speed.GetComponent<Collider2D>());
    }

    /// <summary>The settings board: sound and music with their mute icons, Replay and Map through the confirm, Resume.</summary>
    static Board Settings(Transform parent, GamePlay_Control control)
    {
        Board board = Build.Board("BoardSettings", parent, 0, 0);
        Transform t = board.transform;
        var settings = board.gameObject.AddComponent<BoardSettingsInGame>();
        GameObject muteSound = Mute(Build.Button("Sound", t, -1.5f, 2, settings, "ChangeSound", null, "Sound").transform);
        GameObject muteMusic = Mute(Build.Button("Music", t, 1.5f, 2, settings, "ChangeMusic", null, "Music").transform);
        Build.Button("Replay", t, -3, 0, settings, "Replay", null, "Replay");
        Build.Button("Map", t, 0, 0, settings, "BackToMap", null, "Map");
        Build.Button("Resume", t, 3, 0, control, "ResumeGame", null, "Resume");

        // The confirm is a plain object that Confirm shows; each of its buttons also hides it.
        GameObject g = Build.Obj("BoardConfirm", t, 0, -2.5f).Off();
        var confirm = g.Add<BoardConfirm>("textDescribe", Build.Text(g.transform, "Describe"));
        foreach (string method in new[] { "OK", "Cancel" })
        {
            ButtonAvatar button = Build.Button(method, g.transform, method == "OK" ? -1.5f : 1.5f, -1, null, null, null, method);
            var click = new UnityEvent();
            click.AddPersistentListener(g, "SetActive", false);
            click.AddPersistentListener(confirm, method);
            Build.Set(button, "onClick", click);
        }
        Build.Set(settings, "boardConfirm", confirm, "muteSound", muteSound, "muteMusic", muteMusic);
        return board;
    }

    /// <summary>A mute icon over a button, labelled so that `show` reads it while it is shown.</summary>
    static GameObject Mute(Transform button)
    {
        GameObject mute = Build.Art(button, "Mute").gameObject;
        Build.Text(mute.transform, "Label", "Muted");
        return mute;
    }
}
