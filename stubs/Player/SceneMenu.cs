// Stand-in for the GameMenu scene file: the world map with map 1's node and the level board.
using System.Linq;
using TMPro;
using UIButton;
using UnityEngine;

static partial class SceneMenu
{
    public static void Register()
    {
        EngineLoop.RegisterScene("GameMenu", Scene);
    }

    static void Scene()
    {
        Camera main = Build.Camera("Main Camera", "main", 0, 0, 0);
        Camera ui = Build.Camera("UI Camera", "ui", 100, 0, 1);
        Camera board = Build.Camera("Board Camera", "board", 200, 0, 2);
        Build.EventSystem(board, ui, main);
        Build.Common(100, 0);

        // The level board, seen by the board camera.
        GameObject b = Build.Obj("BoardSelectMap", null, 200, 0).Off();
        b.Add<BoardSelectMap_Control>();
        var setup = b.Add<BoardSelectMap_Setup>();
        var handle = b.Add<BoardSelectMap_Handle>();
        TextMeshPro description = Build.Text(b.transform, "Description", "", 0, 2);
        Build.Clips<Animator>(description.gameObject, Build.Clip("LiftOut", 0.3f));
        var icons = new ButtonAvatar[3];
        var locks = new GameObject[3];
        var stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            icons[i] = Build.Button("Level" + (i + 1), b.transform, 2 * i - 2, 0, setup, "set_level", i + 1, "Level " + (i + 1));
            locks[i] = Build.Art(icons[i].transform, "Lock").gameObject;
            stars[i] = Build.Obj("StarsLevel" + (i + 1), b.transform, 2 * i - 2, -1);
            stars[i].Add<BoardSelectMap_StarSetup>("stars", Enumerable.Range(1, 3).Select(k => Build.Art(stars[i].transform, "Star" + k).gameObject).ToArray());
        }
        Build.Set(setup, "mapPreview", Build.Art(b.transform, "Preview"), "titleText", Build.Text(b.transform, "Title", "", 0, 3),
            "descriptionText", description, "lockLevels", locks, "starLevel", stars, "iconButtonSelectLevel", icons);
        Build.Button("Play", b.transform, 0, -3, handle, "PlayGame", null, "Play");

        var boards = Build.Obj("Menu_BoardManager").Add<Menu_BoardManager>("boardSelectMap", b, "buttons", new GameObject[0]);
        ShopAndSettings(boards);

        // The world map, seen by the main camera; a node's map number is its sibling index + 1.
        GameObject node = Build.Obj("Map1", Build.Obj("WorldMap").transform);
        Animator anim = Build.Clips<Animator>(node, Build.Clip("Idle", 1), Build.Clip("IdleClose", 1), Build.Clip("OpenNewMap", 1));
        var target = node.Add<TargetMap_Control>("currentObj", Build.Art(node.transform, "Current").gameObject, "hidenObj", Build.Art(node.transform, "Hidden").gameObject,
            "flagTarget", new StarLevel[0], "textCountMap", new[] { Build.Text(node.transform, "Number") }, "anim", anim, "menu_BoardManager", boards);
        Build.Button(node, target, "OnChoose");
    }
}
