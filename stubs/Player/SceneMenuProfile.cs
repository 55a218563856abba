// Stand-in for the GameMenu scene file, its part that builds the profile board (opened by the settings' Backup) with
// its flag picker. The flags are blank sprites told apart by their names.
using System.Linq;
using UIButton;
using UnityEngine;

static partial class SceneMenu
{
    const int Flags = 3;

    /// <summary>The profile: its texts, the flag, and the Rename, National, Backup and Recover buttons.</summary>
    static BoardProfile ProfileBoard(Board processing, BoardConfirm confirm, BoardNotice notice)
    {
        Board board = Build.Board("BoardProfile", null, 200, 0);
        Transform b = board.transform;
        SpriteRenderer icon = Build.Art(b, "Icon");
        icon.transform.localPosition = new Vector3(-5, 1, 0);
        var profile = board.gameObject.Add<BoardProfile>("boardProcessing", processing, "boardConfirm", confirm, "boardNotice", notice,
            "textWorldMap", Build.Text(b, "WorldMap", "", -3, -1), "textHero", Build.Text(b, "Hero", "", -3, -1.5f), "textMap", Build.Text(b, "Map", "", -3, -2),
            "textScore", Build.Text(b, "Score", "", -3, -2.5f), "nameText", Build.Text(b, "Name", "", -3, 1), "textId", Build.Text(b, "Id", "", -3, 0.5f),
            "textVersion", Build.Text(b, "Version", "", -3, 0), "iconRenderer", icon);
        Build.Button("Rename", b, 5.5f, 2, profile, "Rename", null, "Rename");
        Build.Button("National", b, 5.5f, 1, profile, "ChangeNational", null, "Flag");
        Build.Button("Backup", b, 5.5f, 0, profile, "Backup", null, "Backup");
        Build.Button("Recover", b, 5.5f, -1, profile, "Recover", null, "Recover");
        Close(board, 7.5f, -4);

        // The flags: a flag's click sets the profile's icon to it and closes the picker.
        GameObject national = Build.Obj("BoardNational", b).Off();
        Sprite[] sprites = Enumerable.Range(1, Flags).Select(i => new Sprite { name = "Flag" + i }).ToArray();
        var renderers = new SpriteRenderer[Flags];
        for (int i = 0; i < Flags; i++)
        {
            GameObject flag = Build.Obj("Flag" + (i + 1), national.transform, 1.5f * i - 6, 3);
            renderers[i] = Build.Art(flag.transform, "Flag");
            Clicks(Build.Button(flag, null, null), profile, "SetIcon", renderers[i], national, "SetActive", false);
        }
        Build.Set(profile, "boardNational", national.Add<BoardNational>("sprites", sprites, "spriteRenderers", renderers));
        return profile;
    }
}
