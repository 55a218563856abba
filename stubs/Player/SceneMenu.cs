// Stand-in for the GameMenu scene file: the world map (map nodes, path dots, star flags, three worlds), the level
// board, the menu's HUD and its buttons, and the boards behind them (filled in the other SceneMenu files; the wiki
// board holds only its Close button).
using System.Linq;
using TMPro;
using UIButton;
using UnityEngine;
using UnityEngine.Events;
using ValnoTec;

static partial class SceneMenu
{
    /// <summary>The distance between worlds on the scroll view, as WorldMap.OnCenter counts them.</summary>
    const float WorldStep = 25.52f;

    /// <summary>Where the map nodes stand in world 1: one for each map with data in Resources (maps 1-4).</summary>
    static readonly Vector2[] nodes = { new Vector2(-6, -2.5f), new Vector2(-3, -0.5f), new Vector2(0, -2), new Vector2(3, 0) };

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
        MenuManager menu = Build.Obj("MenuManager").Add<MenuManager>();
        var boards = Build.Obj("Menu_BoardManager").Add<Menu_BoardManager>();
        GameObject map = Build.Obj("WorldMap");
        var worldMap = map.Add<WorldMap>();

        // The boards behind the HUD's buttons, seen by the board camera, each with its Close button: ShopAndSettings and
        // HeroAndTowerBoards fill four of them, the notice board gets its text here and the wiki board stays bare.
        Board boardHero = EmptyBoard("BoardHero");
        Board boardTower = EmptyBoard("BoardTower");
        Board boardShop = EmptyBoard("BoardShop");
        Board boardSettings = EmptyBoard("BoardSettings");
        Board boardWiki = EmptyBoard("BoardWiki");
        Board boardNotice = EmptyBoard("BoardNotice");
        var notice = boardNotice.gameObject.Add<BoardNotice>("describeText", Build.Text(boardNotice.transform, "Text"));

        // The menu's HUD, seen by the UI camera; a board's opening hides its buttons.
        GameObject hud = Build.Obj("UIMenu", null, 100, 0);
        UIMenu uiMenu = Build.Clips<Animator>(hud, Build.Clip("Show:True", 0.3f), Build.Clip("Show:False", 0.3f)).gameObject.Add<UIMenu>();
        Build.Text(hud.transform, "Gems", "", -7, 4.3f).gameObject.Add<GemsDisplay>();
        Build.Text(hud.transform, "Stars", "", -5, 4.3f).gameObject.Add<StarsDisplay>();
        ButtonAvatar heroes = Build.Button("Heroes", hud.transform, -7.5f, -4, boards, "OpenBoardHero", null, "Heroes");
        heroes.gameObject.Add<ShowAvatarHero>("icon", Build.Art(heroes.transform, "Avatar"));
        heroes.gameObject.Add<Notification_BoardHero>("noticeObj", Badge(heroes.transform));
        ButtonAvatar towers = Build.Button("Towers", hud.transform, -5.5f, -4, boards, "OpenBoardTower", null, "Towers");
        towers.gameObject.Add<Notification_BoardTower>("noticeObj", Badge(towers.transform));
        ButtonAvatar shop = Build.Button("Shop", hud.transform, 7.5f, -4, boards, "OpenBoardShop", null, "Shop");
        ShopAndSettings(menu, boardShop, boardSettings, notice, shop);
        HeroAndTowerBoards(boardHero, boardTower, heroes.GetComponent<ShowAvatarHero>(), towers, boards);
        GameObject[] buttons =
        {
            heroes.gameObject, towers.gameObject, shop.gameObject,
            Build.Button("Settings", hud.transform, 7.5f, 4.3f, boards, "OpenBoardSettings", null, "Settings").gameObject,
            Build.Button("Wiki", hud.transform, 5.5f, 4.3f, boards, "OpenBoardWiki", null, "Wiki").gameObject,
            Build.Button("Home", hud.transform, 3.5f, 4.3f, menu, "BackToHome", null, "Home").gameObject,
            Build.Button("Worlds", hud.transform, 7.5f, -2, worldMap, "set_isSelectWorld", true, "Worlds").gameObject,
        };

        // The level board, seen by the board camera.
        GameObject boardSelectMap = Build.Obj("BoardSelectMap", null, 200, 0).Off();
        boardSelectMap.Add<BoardSelectMap_Control>();
        var setup = boardSelectMap.Add<BoardSelectMap_Setup>();
        var handle = boardSelectMap.Add<BoardSelectMap_Handle>();
        TextMeshPro description = Build.Text(boardSelectMap.transform, "Description", "", 0, 2);
        Build.Clips<Animator>(description.gameObject, Build.Clip("LiftOut", 0.3f));
        var icons = new ButtonAvatar[3];
        var locks = new GameObject[3];
        var stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            icons[i] = Build.Button("Level" + (i + 1), boardSelectMap.transform, 2 * i - 2, 0, setup, "set_level", i + 1, "Level " + (i + 1));
            locks[i] = Build.Text(icons[i].transform, "Lock", "locked").gameObject;
            stars[i] = Build.Obj("StarsLevel" + (i + 1), boardSelectMap.transform, 2 * i - 2, -1);
            stars[i].Add<BoardSelectMap_StarSetup>("stars", Enumerable.Range(1, 3).Select(k => Build.Text(stars[i].transform, "Star" + k, "*").gameObject).ToArray());
        }
        Build.Set(setup, "mapPreview", Build.Art(boardSelectMap.transform, "Preview"), "titleText", Build.Text(boardSelectMap.transform, "Title", "", 0, 3),
            "descriptionText", description, "lockLevels", locks, "starLevel", stars, "iconButtonSelectLevel", icons);
        Build.Button("Play", boardSelectMap.transform, 0, -3, handle, "PlayGame", null, "Play");
        // Closing the board gives the HUD's buttons back, as the scene's click does.
        var close = new UnityEvent();
        close.AddPersistentListener(boardSelectMap, "SetActive", false);
        foreach (GameObject button in buttons) close.AddPersistentListener(button, "SetActive", true);
        Build.Set(Build.Button("Close", boardSelectMap.transform, 4, 3, null, null, null, "Close"), "onClick", close);

        Build.Set(boards, "boardHero", boardHero.gameObject, "boardSettings", boardSettings.gameObject, "boardSelectMap", boardSelectMap, "buttons", buttons,
            "boardShop", boardShop.gameObject, "boardTower", boardTower.gameObject, "boardWiki", boardWiki);

        // The world map, seen by the main camera: three worlds side by side in a scroll view, one step apart.
        var scroll = map.Add<ScrollView>();
        GameObject viewPort = Build.Obj("ViewPort", map.transform);
        SpriteRenderer bound = Build.Art(map.transform, "Bound"), content = Build.Art(viewPort.transform, "Content");
        bound.transform.localScale = new Vector3(26.7f, 15, 1);
        content.transform.localPosition = new Vector3(WorldStep, 0, 0);
        content.transform.localScale = new Vector3(78, 15, 1);
        Build.Set(scroll, "cameraView", main, "boundImage", bound, "content", content, "fixedStep", true, "distanceStep", WorldStep, "viewPort", viewPort, "lockBound", true);
        TextMeshPro title = Build.Text(map.transform, "Title", "", 0, 4);
        Build.Clips<Animator>(title.gameObject, Build.Clip("LiftOut", 0.3f));
        var worlds = new World[3];
        var marks = new Transform[3];
        for (int i = 0; i < worlds.Length; i++)
        {
            GameObject w = Build.Obj("World" + (i + 1), viewPort.transform, WorldStep * i, 0);
            Animator mask = Build.Clips<Animator>(Build.Obj("Mask", w.transform), Build.Clip("Open:True", 0.3f), Build.Clip("Open:False", 0.3f));
            worlds[i] = w.Add<World>("worldIndex", i, "maskWorldAnim", mask, "titleMap", "World " + (i + 1), "open", i == 0);
            marks[i] = Build.Obj("Mark", w.transform, 0, 3).transform;
        }
        // Shown while a world is chosen: a button on each world, and the marker on the centred one.
        GameObject select = Build.Obj("Worlds", viewPort.transform).Off();
        for (int i = 0; i < worlds.Length; i++)
            Build.Button("SelectWorld" + (i + 1), select.transform, WorldStep * i, 0, worldMap, "SelectWorld", worlds[i], "World " + (i + 1));
        GameObject selected = Build.Clips<Animator>(Build.Art(select.transform, "Selected").gameObject, Build.Clip("LiftOut", 0.3f)).gameObject;
        Build.Set(worldMap, "scrollViewMap", scroll, "cameraMap", main, "uiMenu", uiMenu, "viewPort", viewPort, "world", worlds[0], "allWorlds", worlds,
            "notice", notice, "titleWorldText", title, "node", select, "selectedWorld", selected, "posSelectedWorld", marks);

        // World 1's map nodes; a node's map number is its sibling index + 1. Path i leads to map i + 2.
        Transform world = worlds[0].transform, maps = Build.Obj("Maps", world).transform;
        Transform pathsRoot = Build.Obj("Paths", world).transform;
        for (int i = 0; i + 1 < nodes.Length; i++)
        {
            Transform path = Build.Obj("Path" + (i + 2), pathsRoot).transform;
            Vector2 from = nodes[i] + (nodes[i + 1] - nodes[i]) * 0.2f, to = nodes[i] + (nodes[i + 1] - nodes[i]) * 0.8f;
            Build.Obj("From", path, from.x, from.y);
            Build.Obj("To", path, to.x, to.y);
        }
        var points = pathsRoot.gameObject.Add<CreatePoint>("paths", Enumerable.Range(0, nodes.Length - 1).Select(i => pathsRoot.GetChild(i)).ToArray(), "distance", 1f);
        GameObject dot = Build.Text(world, "Dot", ".").gameObject.Off();
        GameObject tips = Build.Obj("TipsChooseMap", world).Off();
        Build.Text(tips.transform, "Text", "Win the previous map to open this one.");
        var tipsChooseMap = tips.Add<TipsChooseMap>("cameraView", main, "bg", Build.Art(tips.transform, "Bg"));
        for (int n = 1; n <= nodes.Length; n++)
        {
            GameObject node = Build.Obj("Map" + n, maps, nodes[n - 1].x, nodes[n - 1].y);
            Animator anim = Build.Clips<Animator>(node, Build.Clip("Idle", 1), Build.Clip("IdleClose", 1), Build.Clip("OpenNewMap", 1));
            var target = node.Add<TargetMap_Control>("currentObj", Build.Text(node.transform, "Current", "current").gameObject,
                "hidenObj", Build.Text(node.transform, "Hidden", "hidden").gameObject, "flagTarget", Enumerable.Range(1, 3).Select(level => Flag(node.transform, level)).ToArray(),
                "textCountMap", new[] { Build.Text(node.transform, "Number") }, "createPoint", points, "pointObjSource", dot, "anim", anim,
                "tipsChooseMap", tipsChooseMap, "menu_BoardManager", boards);
            Build.Button(node, target, "OnChoose");
        }
        TutorialMenu(uiMenu, maps, boardSelectMap, buttons);
    }

    /// <summary>A node's flag for one level: its three stars, each with the clip that StarLevel enables.</summary>
    static StarLevel Flag(Transform node, int level)
    {
        GameObject flag = Build.Obj("Flag" + level, node, 0, 0.8f);
        GameObject[] stars = Enumerable.Range(1, 3)
            .Select(k => Build.Clips<Animator>(Build.Text(flag.transform, "Star" + k, "*").gameObject, Build.Clip("Open", 0.3f)).gameObject).ToArray();
        return flag.Add<StarLevel>("level", level, "stars", stars);
    }

    /// <summary>A badge on a button or tab.</summary>
    static GameObject Badge(Transform parent, string name = "Notice")
    {
        return Build.Text(parent, name, "!", 0.4f, 0.4f).gameObject;
    }

    /// <summary>An inactive Board with its Close button.</summary>
    static Board EmptyBoard(string name)
    {
        Board board = Build.Board(name, null, 200, 0);
        Build.Button("Close", board.transform, 4, 3, board, "Close", null, "Close");
        return board;
    }
}
