/*
 * Runs the scripted first-map tutorial as one chain of coroutines. Start launches ActionControl
 * only when GameSetup.map is 1. ActionControl freezes camera movement, enemy calls and clickable
 * colliders, waits for the intro, then steps through a pre-built soldier tower, two guided archer
 * placements, a guided wave call and several dialogue lines. Steps pass control back and forth
 * through shared values, such as camera_ZoomStart.nextStep and the game state, which dialogue
 * callbacks set and WaitUntil polls. Both Skip and the normal end restore play and start CheckWin,
 * which holds back the win screen until a closing dialogue has finished.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GamePlay_GameState;
using static StaticFunc;
using Spine.Unity;
using language;
using enemy;
using tower;
using hero;
using mainCamera;
using map;
using getTower;
using upgradeTower;
using upgradeTowerInGame;
using soldier;

public class Tutorial_Map1 : MonoBehaviour
{
    [SerializeField] GameObject skip;
    [SerializeField] CharacterTalk girlTalk;
    [SerializeField] CharacterTalk girlTalkCombineTower;
    [SerializeField] Hand hand;
    [SerializeField] GameObject loading;
    [SerializeField] Camera_ZoomStart camera_ZoomStart;
    [SerializeField] Camera_Move camera_Move;
    [SerializeField] GamePlay_SpawnEnemy gamePlay_SpawnEnemy;
    [SerializeField] GamePlay_EndGame gamePlay_EndGame;
    [SerializeField] GamePlay_MusicBG gamePlay_MusicBG;
    [SerializeField] CircleUpgradeTower_Setup circleUpgradeTower_Setup;
    [SerializeField] Intro intro;
    /// <summary>
    /// Holds the running ActionControl sequence.
    /// </summary>
    Coroutine actionControl;
    /// <summary>
    /// The colliders that ActiveObject switches to gate clicks at each step. Every entry needs a
    /// Collider2D, or ActiveObject throws when it reaches that entry.
    /// </summary>
    [SerializeField] List<GameObject> listObjectActive = new List<GameObject>();

    [SerializeField] GameObject sceneBossCallWave;
    [SerializeField] BossCallWave bossCallWave;
    [SerializeField] GameObject girlDefenseSource;
    [SerializeField] AdditionTowerManager additionTowerManagerSoldier;
    /// <summary>
    /// One soldier is spawned per entry, and each walks to its own point.
    /// </summary>
    [SerializeField] Transform[] posInitSoldier;
    [SerializeField] Transform posRootSoldier;
    [SerializeField] Animator trapAmin;
    [SerializeField] Camera_Vibrate camera_Vibrate;
    [SerializeField] Animator doorAnim;
    [SerializeField] AdditionTowerManager additionTowerManagerArcher;

    void Start()
    {
        // On any other map this component disables itself and starts nothing.
        if(GameSetup.map != 1)
        {
            this.enabled = false;
            return;
        }

        // Skip stops this sequence, with its nested steps, part way through.
        actionControl = StartCoroutine(ActionControl());
    }
    /// <summary>
    /// The key is the prefix plus the number, so 3 gives "girlTalkMap1-talk3".
    /// </summary>
    string GetGirlTalk(int talkCount)
    {
        return LanguageManager.GetText("girlTalkMap1-talk" + talkCount);
    }
    IEnumerator ActionControl()
    {
        // Resuming at the end of the frame means the Start of every object that began this frame
        // has already run before these flags are overwritten.
        yield return new WaitForEndOfFrame();

        sceneBossCallWave.SetActive(true);
        camera_ZoomStart.startZoom = false;
        camera_ZoomStart.nextStep = false;
        camera_Move.Active = false;
        gamePlay_SpawnEnemy.canCallEnemies = false;
        gamePlay_MusicBG.canPlay = false;
        circleUpgradeTower_Setup.Open(false);
        // No entry equals null, so with revert false every listed collider is disabled.
        ActiveObject(null, false);
        loading.SetActive(false);
        yield return new WaitUntil(() => intro.complete);
        camera_ZoomStart.startZoom = true;
        gamePlay_MusicBG.canPlay = true;
        yield return new WaitForSeconds(3);
        /* 1 */

        yield return StartCoroutine(BuildTowerInit());

        yield return new WaitForSeconds(2);

        girlTalk.Talk(GetGirlTalk(1), () =>
        {
            girlTalk.Talk(GetGirlTalk(2), () =>
            {
                /* 2 */
                camera_ZoomStart.nextStep = true;
            });
        }, 2);
        yield return new WaitUntil(() => camera_ZoomStart.nextStep);
        yield return new WaitForSeconds(2);

        yield return StartCoroutine(BuildTowerArcher());

        yield return StartCoroutine(CallNextWave());

        // This is a handshake: the state is set to free here, the dialogue's close callback sets
        // it to playing, and the WaitUntil below resumes the sequence only then.
        this.gamePlay_Control().gameState = GameState.free;

        yield return new WaitForSeconds(1);

        /* 3 */
        girlTalkCombineTower.Talk(GetGirlTalk(3), () =>
        {
            this.gamePlay_Control().gameState = GameState.playing;
        });

        yield return new WaitUntil(() => this.gamePlay_Control().gameState == GameState.playing);

        yield return StartCoroutine(BuildTowerArcher2());


        /* 4 */
        this.gamePlay_Control().gameState = GameState.free;
        yield return new WaitForSeconds(1);

        girlTalk.Talk(GetGirlTalk(4), () =>
        {
            this.gamePlay_Control().gameState = GameState.playing;
        });

        yield return new WaitUntil(() => this.gamePlay_Control().gameState == GameState.playing);

        /* Play */
        camera_Move.Active = true;
        // From here the tutorial is over and normal play begins: the camera, enemy calls and all
        // listed colliders are enabled.
        gamePlay_SpawnEnemy.canCallEnemies = true;
        ActiveObject(null, true);

        skip.SetActive(false);
        // Marks the tutorial as finished, so on the next run at level 1 BuildTowerInit shows the
        // skip button.
        SavePrefs.SetInt("SkipMap1", 1);
        StartCoroutine(CheckWin());
    }
    public void Skip()
    {
        // The sequence and its nested steps, which run as coroutines of their own, are stopped
        // before CheckWin starts, so the end-of-game dialogue still runs after a skip.
        StopAllCoroutines();
        StartCoroutine(CheckWin());

        // A skip during a placement step may leave GetObject switched off, so it is turned back on
        // here.
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;

        skip.SetActive(false);
        hand.Off();
        girlTalk.Off();
        girlTalkCombineTower.Off();


        this.gamePlay_Control().gameState = GameState.playing;
        camera_Move.Active = true;
        gamePlay_SpawnEnemy.canCallEnemies = true;
        ActiveObject(null, true);
    }
    IEnumerator CheckWin()
    {
        // The win is held back until the boss scene and the closing girl line have played. The
        // callback of that line releases it.
        gamePlay_EndGame.canCallWinGame = false;
        yield return new WaitUntil(() => gamePlay_EndGame.winGame);
        bossCallWave.CallWave();
        yield return new WaitForSeconds(2);
        bossCallWave.Action2(delegate
        {
            girlTalk.Talk(GetGirlTalk(5), () =>
            {
                gamePlay_EndGame.canCallWinGame = true;
            }, 1);
        });
    }
    /// <summary>
    /// With revert false, only the collider of obj is enabled. With revert true, every collider
    /// except obj's is enabled. For example, with list [A, B, C] and obj B, false leaves only B on
    /// and true leaves A and C on. A null obj means all off (false) or all on (true).
    /// </summary>
    void ActiveObject(GameObject obj, bool revert)
    {
        for (int i = 0; i < listObjectActive.Count; i++)
        {
            bool canActive = (listObjectActive[i] == obj);
            if (revert)
                canActive = !canActive;

            listObjectActive[i].GetComponent<Collider2D>().enabled = canActive;
        }
    }
    /// <summary>
    /// Looks the land up by name on every access. It yields null when no land is named TowerLand3.
    /// </summary>
    ITowerLand iTowerLand_Soldier
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand3");
        }
    }
    IEnumerator BuildTowerInit()
    {
        // The soldier tower is built first, and its extra and main levels are set after it is
        // placed.
        GameObject tower = additionTowerManagerSoldier.CreateItem();
        iTowerLand_Soldier.BuildTower(tower);
        ITower iTower = tower.GetComponent<ITower>();
        iTower.LevelExtra2 = 2;
        iTower.Level = 5;


        bool bossOut = false;
        // From here every next-wave event of the spawner also triggers the boss's CallWave.
        gamePlay_SpawnEnemy.onNextWave += bossCallWave.CallWave;
        yield return new WaitForSeconds(1);
        bossCallWave.Action1(delegate
        {
            bossOut = true;
        });
        doorAnim.Play("Open");
        yield return new WaitForSeconds(1);
        // Soldiers are spawned at posRootSoldier 0.3 s apart, and each walks to its slot in
        // posInitSoldier.
        for (int i = 0; i < posInitSoldier.Length; i++)
        {
            GameObject soldierInMap = Instantiate(girlDefenseSource);

            soldierInMap.SetActive(true);
            soldierInMap.GetComponent<SoldierInMap_Init>().Init(posRootSoldier.position);
            ISoldier iSoldier = soldierInMap.GetComponent<ISoldier>();
            iSoldier.posStand = iSoldier.MoveTo(posInitSoldier[i].position);

            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(3);

        doorAnim.Play("Close");
        yield return new WaitUntil(()=>bossOut);
        yield return new WaitForSeconds(.7f);
        trapAmin.Play("broken");
        camera_Vibrate.Vibrate(1.5f);

        // At level 1 the skip button appears only after a completed run. At other levels Skip is
        // called at once. Because Skip stops every coroutine on this component, this step and
        // ActionControl end here.
        if (GameSetup.level == 1)
        {
            skip.SetActive(SavePrefs.GetInt("SkipMap1", 0) == 1);
        }
        else
        {
            Skip();
        }
    }
    ITowerLand iTowerLand_Archer
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand4");
        }
    }
    /// <summary>
    /// Guides the first archer build. The player taps the archer button, then the land named
    /// TowerLand4.
    /// </summary>
    IEnumerator BuildTowerArcher()
    {
        hand.Hint(additionTowerManagerArcher.transform.position);
        ActiveObject(additionTowerManagerArcher.gameObject, false);
        // Only the archer button's collider is enabled, so this waits until the player picks it.
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == additionTowerManagerArcher);
        

        // GetObject is switched off while the loop below reads the clicks itself, and it is
        // switched on again once the right land is hit.
        GetObject.Instance.Active = false;
        ActiveObject(iTowerLand_Archer.towerLand, false);
        // The land's position in the main camera is turned into screen coordinates, then into a
        // UI-camera world point, so the hint sits over the land.
        hand.Hint(CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(iTowerLand_Archer.towerLand.transform.position)));

        // The tower is created now but kept hidden until the correct land is tapped.
        GameObject tower = additionTowerManagerArcher.CreateItem();
        tower.SetActive(false);
        ITowerLand iTowerLand = null;
        // Each frame a left click is tested for a tower land under the pointer. Clicks on any
        // other land, or on nothing, leave the loop running.
        while (iTowerLand != iTowerLand_Archer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                iTowerLand = GetObjAtPosition<ITowerLand>(CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition));
            }

            yield return null;
        }

        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        tower.SetActive(true);
        iTowerLand_Archer.BuildTower(tower);
        hand.Off();
        ActiveObject(null, false);
    }
    /// <summary>
    /// Sets the state to free and allows enemy calls. It waits until the next-wave button exists,
    /// points at it, and waits for the player to call the wave. It then blocks further calls and
    /// waits for canCallWave to drop back to false.
    /// </summary>
    IEnumerator CallNextWave()
    {
        this.gamePlay_Control().gameState = GameState.free;
        gamePlay_SpawnEnemy.canCallEnemies = true;
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.lastNextWave);
        hand.Hint(gamePlay_SpawnEnemy.lastNextWave.transform.position);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        hand.Off();
        gamePlay_SpawnEnemy.canCallEnemies = false;

        yield return new WaitUntil(() => !gamePlay_SpawnEnemy.canCallWave);
    }
    /// <summary>
    /// Same flow as BuildTowerArcher, but the archer goes onto TowerLand3, where BuildTowerInit
    /// already built the soldier tower.
    /// </summary>
    IEnumerator BuildTowerArcher2()
    {
        yield return new WaitForSeconds(1);
        hand.Hint(additionTowerManagerArcher.transform.position);
        ActiveObject(additionTowerManagerArcher.gameObject, false);
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == additionTowerManagerArcher);

        GetObject.Instance.Active = false;
        ActiveObject(iTowerLand_Soldier.towerLand, false);
        hand.Hint(CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(iTowerLand_Soldier.towerLand.transform.position)));

        GameObject tower = additionTowerManagerArcher.CreateItem();
        tower.SetActive(false);
        ITowerLand iTowerLand = null;
        while (iTowerLand != iTowerLand_Soldier)
        {
            if (Input.GetMouseButtonDown(0))
            {
                iTowerLand = GetObjAtPosition<ITowerLand>(CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition));
            }

            yield return null;
        }

        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        tower.SetActive(true);
        iTowerLand_Soldier.BuildTower(tower);
        hand.Off();
        ActiveObject(null, false);
    }
}
