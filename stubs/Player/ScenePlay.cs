// Stand-in for the GamePlay scene file: cameras, the GamePlay object with its parts, the HUD, the next-wave
// settings, effects, the upgrade ring, the boards and the tutorials of maps 1 to 3. The maps, enemies and other
// prefabs it uses are registered by RegisterPrefabs in ScenePlayPrefabs.
using buttonNextWave;
using mainCamera;
using TMPro;
using UnityEngine;
using upgradeTowerInGame;

static partial class ScenePlay
{
    const int UI = 5;

    public static void Register()
    {
        EngineLoop.RegisterScene("GamePlay", Scene);
        RegisterPrefabs();
    }

    static void Scene()
    {
        // The main camera sits in a rig that moves, zooms and shakes it; the HUD and the boards have their own.
        GameObject rig = Build.Obj("CameraRig");
        rig.transform.position = new Vector3(0, 0, -10);
        Camera main = Build.Camera("Main Camera", "main", 0, 0, 0);
        main.transform.SetParent(rig.transform, false);
        main.transform.localPosition = Vector3.zero;
        Camera ui = Build.Camera("UI Camera", "ui", 100, 0, 1);
        Camera board = Build.Camera("Board Camera", "board", 200, 0, 2);
        Build.EventSystem(board, ui, main);
        Build.Common(100, 0);
        rig.Add<Camera_Sub>();
        rig.Add<Camera_Control>();
        var move = rig.Add<Camera_Move>("cameraView", main, "layerBlock", (LayerMask)(1 << UI),
            "bounds", new Bounds { extents = new Vector3(14, 8, 0) });
        rig.Add<Camera_Zoom>("cameraView", main, "zoomSize", new ZoomSize { min = 3, max = 5 });
        var vibrate = rig.Add<Camera_Vibrate>("cameraObj", main.gameObject);
        var zoomStart = rig.Add<Camera_ZoomStart>("cameraView", main);

        // Awake of GamePlay_SpawnEnemy hands its wave call to these settings, so they come first.
        Build.Obj("NextWaveSettings").Add<NextWaveSettings>("width_height", new Vector2(16, 9),
            "bounds", new Bounds { center = new Vector3(100, 0, 1), extents = new Vector3(8, 3.5f, 0) }, "cameraView", main, "cameraUI", ui,
            "layerUI", (LayerMask)(1 << UI), "timeFilled", 8f, "timeLife", 12f);
        var effects = new GameObject[25];
        effects[5] = Resources.Load<GameObject>("GamePlay/EffectBonus");
        Effects(effects);
        Build.Obj("CallEffect").Add<CallEffect>("allEffectSource", effects);
        // Active at load, so that CreateLine finds its renderer even when its first call is Off.
        GameObject line = Build.Obj("Line");
        line.Add<LineRenderer>();
        line.Add<UI.Image.CreateLine>();

        // The upgrade ring hides itself at Start; SelectTower closes it on a press away from it.
        var ringSetup = Ring();
        Markers();

        // The HUD, seen by the UI camera.
        GameObject hud = Build.Obj("HUD", null, 100, 0);
        Animator animatorUI = Build.Clips<Animator>(hud, Build.Clip("Show:True", 0.3f), Build.Clip("Show:False", 0.3f));
        TextMeshPro healthy = Build.Text(hud.transform, "Healthy", "", -7.5f, 4.3f);
        TextMeshPro money = Build.Text(hud.transform, "Money", "", -5.5f, 4.3f);
        UIButton.ButtonAvatar bgWaves = Build.Button(Build.Obj("Waves", hud.transform, -2, 4.3f), null, null);
        bgWaves.gameObject.layer = UI;
        // One look for each level, which GamePlay_Display picks at Start.
        Build.Set(bgWaves, "sprites", new[] { new Sprite(), new Sprite(), new Sprite() });
        TextMeshPro waves = Build.Text(bgWaves.transform, "Text", "Waves 0");
        TextMeshPro enemies = Build.Text(hud.transform, "Enemies", "", 1, 4.3f);
        var slots = Slots(hud.transform, ui);
        HeroUI(hud.transform, main);
        GameObject playRoot = Build.Obj("GamePlay");

        GameObject boards = Build.Obj("Boards", null, 200, 0);
        Board boardLose = Build.Board("BoardLose", boards.transform, 0, 0);
        boardLose.gameObject.Add<BoardLose>("describe", Build.Text(boardLose.transform, "Describe", "", 0, 1));

        var gameState = playRoot.Add<GamePlay_GameState>("circleUpgradeTower_Setup", ringSetup);
        var control = playRoot.Add<GamePlay_Control>();
        Controls(hud, control);
        playRoot.Add<GamePlay_Data>();
        playRoot.Add<GamePlay_HandleBoard>("boardSettings", Settings(boards.transform, control),
            "boardLose", boardLose, "boardWin", EndBoards(boards.transform, playRoot.AddComponent<GamePlay_EndGame>()));
        playRoot.Add<GamePlay_Display>("textCountEnemies", enemies, "textCountWaves", waves, "textCountHealthy", healthy,
            "textCountMoney", money, "hintNextWaveObj", Build.Art(hud.transform, "HintNextWave").gameObject.Off(),
            "animatorUI", animatorUI, "animHealthy", Build.Clips<Animator>(healthy.gameObject, Build.Clip("Clip", 0.3f)),
            "animMoney", Build.Clips<Animator>(money.gameObject, Build.Clip("Clip", 0.3f)),
            "sosObj", Build.Art(hud.transform, "Sos").gameObject.Off(), "bgWaves", bgWaves);
        var endGame = playRoot.GetComponent<GamePlay_EndGame>();
        var spawn = playRoot.Add<GamePlay_SpawnEnemy>("nextWaveSource", Resources.Load<GameObject>("GamePlay/NextWave"), "line", line);
        playRoot.Add<GamePlay_LoadMap>();
        var music = playRoot.Add<GamePlay_MusicBG>("sounds", new[] { new AudioPackClip { audioClip = new AudioClip { name = "GamePlay1", length = 90 } },
            new AudioPackClip { audioClip = new AudioClip { name = "GamePlay2", length = 90 } } });
        Build.Button("Replay", boardLose.transform, -1.5f, -2, control, "Replay", null, "Replay");
        Build.Button("Map", boardLose.transform, 1.5f, -2, control, "BackToMap", null, "Map");

        Build.Obj("GetObject").Add<GetObject>("allCameraView", new[] { ui, main }, "gamePlay_GameState", gameState, "layerMask", (LayerMask)(1 << UI | 1 << HeroLayer));
        Build.Obj("SelectTower").Add<SelectTower>("circleUpgradeTower", ringSetup.GetComponent<CircleUpgradeTower_Sub>(), "gamePlay_GameState", gameState,
            "layerBlock", (LayerMask)(1 << UI));

        // Map 1's tutorial. Its Skip button starts hidden: BuildTowerInit shows it once a first run has saved SkipMap1.
        GameObject tutorial = Build.Obj("Tutorial_Map1", null, 100, 0);
        var tutor = tutorial.AddComponent<Tutorial_Map1>();
        GameObject skip = Build.Button("Skip", tutorial.transform, 7.5f, -4.3f, tutor, "Skip", null, "Skip").gameObject;
        skip.layer = UI;
        Build.Set(tutor, "skip", skip.Off(), "girlTalk", Talk("GirlTalk", tutorial.transform), "girlTalkCombineTower", Talk("GirlTalkCombineTower", tutorial.transform),
            "hand", Hand(tutorial.transform), "loading", Build.Art(tutorial.transform, "Loading").gameObject, "camera_ZoomStart", zoomStart, "camera_Move", move,
            "gamePlay_SpawnEnemy", spawn, "gamePlay_EndGame", endGame, "gamePlay_MusicBG", music, "circleUpgradeTower_Setup", ringSetup,
            "camera_Vibrate", vibrate, "additionTowerManagerArcher", slots[1]);
        TutorialMap1(tutor, slots);
        Items(hud.transform);
        TutorialMap2(hud.transform, slots, move, spawn, zoomStart, ringSetup);
        TutorialMap3(hud.transform, slots, move, spawn);
    }
}
