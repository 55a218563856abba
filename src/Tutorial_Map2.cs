/*
 * Runs the scripted second-map tutorial, started from Start only when GameSetup.map is 2.
 * ActionControl builds three starting towers, then walks the player through a boss dialogue, wave
 * calls, a wizard-tower upgrade, a full-map arrow strike, summoning and moving a hero, and using a
 * hero skill. Steps are chained with yield return StartCoroutine and wait on dialogue callbacks
 * through shared values such as gameState, speedGame and closeTalk. ActiveObject limits clicks to
 * the colliders the current step needs, while hand.Hint points at the target, converted to
 * UI-camera space. Skip stops the chain and restores normal play.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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

public class Tutorial_Map2 : MonoBehaviour
{
    [SerializeField] CharacterTalk girlTalk;
    [SerializeField] CharacterTalk bossTalk;
    [SerializeField] Hand hand;
    [SerializeField] Camera_ZoomStart camera_ZoomStart;
    [SerializeField] Camera_Move camera_Move;
    [SerializeField] GamePlay_SpawnEnemy gamePlay_SpawnEnemy;

    [SerializeField] CircleUpgradeTower_Setup circleUpgradeTower_Setup;
    Coroutine actionControl;
    /// <summary>
    /// Kept from BuildTowerInit so that UpgradeTower can watch this tower's level.
    /// </summary>
    ITower iTowerWizart;
    /// <summary>
    /// Every entry needs a Collider2D for ActiveObject. The hero is added at runtime by CallHero.
    /// </summary>
    [SerializeField] List<GameObject> listObjectActive = new List<GameObject>();

    [SerializeField] AdditionTowerManager additionTowerManagerArcher;
    [SerializeField] AdditionTowerManager additionTowerManagerWizart;
    [SerializeField] AdditionTowerManager additionTowerManagerSoldier;
    [SerializeField] GameObject iconUpgradeTower2;

    [SerializeField] HeroFireArrowFullMap heroFireArrowFullMap;
    [SerializeField] HeroUI_Setup heroUI_Setup;
    [SerializeField] HeroUI_Instantiate heroUI_Instantiate;
    [SerializeField] GameObject skill;
    [SerializeField] GameObject skip;

    // Start is called before the first frame update
    void Start()
    {
        if(GameSetup.map != 2)
        {
            this.enabled = false;
            return;
        }

        actionControl = StartCoroutine(ActionControl());
    }
    string GetGirlTalk(int talkCount)
    {
        // The key is the prefix plus the number, so 2 gives "girlTalkMap2-talk2".
        return LanguageManager.GetText("girlTalkMap2-talk" + talkCount);
    }
    string GetBossTalk(int talkCount)
    {
        return LanguageManager.GetText("bossTalkMap2-talk" + talkCount);
    }
    IEnumerator ActionControl()
    {
        yield return new WaitForEndOfFrame();
        camera_ZoomStart.nextStep = false;
        camera_Move.Active = false;
        gamePlay_SpawnEnemy.canCallEnemies = false;
        circleUpgradeTower_Setup.Open(false);
        // No entry equals null, so this disables every listed collider.
        ActiveObject(null, false);
        /* 1 */

        yield return new WaitForSeconds(3);

        yield return StartCoroutine(BuildTowerInit());

        // At level 1 the skip button appears only after a finished run. At any other level Skip
        // runs now and stops this sequence.
        if (GameSetup.level == 1)
        {
            skip.SetActive(SavePrefs.GetInt("SkipMap2", 0) == 1);
        }
        else
        {
            Skip();
        }

        yield return new WaitForSeconds(1);

        girlTalk.Talk(GetGirlTalk(1), () =>
        {
            bossTalk.Talk(GetBossTalk(1), () =>
            {
                this.gamePlay_Control().gameState = GameState.playing;
            });
        });
        /*choice*/
        yield return new WaitUntil(() => bossTalk.closeTalk);
        this.gamePlay_Control().gameState = GameState.free;
        yield return new WaitForSeconds(1);
        /* 2 */
        gamePlay_SpawnEnemy.canCallEnemies = true;
        camera_Move.Active = true;
        ActiveObject(null, false);

        yield return StartCoroutine(CallNextWave());
        // More than 5 means at least 6 enemies must be on the map. Then 10 more seconds pass
        // before the pause.
        yield return new WaitUntil(()=> gamePlay_SpawnEnemy.countAllEnemiesInMap > 5);
        yield return new WaitForSeconds(10);


        this.gamePlay_Control().gameState = GameState.pause;
        // WaitForSecondsRealtime does not depend on Time.timeScale, so this delay runs out in real
        // time.
        yield return new WaitForSecondsRealtime(1);
        girlTalk.Talk(GetGirlTalk(2),()=> {
            this.gamePlay_Control().speedGame = 0;
        });

        yield return new WaitUntil(() => this.gamePlay_Control().speedGame == 0);
        yield return StartCoroutine(UpgradeTower());


        /* 3 */
        yield return StartCoroutine(CallItemFullMap());
        yield return StartCoroutine(CallHero());
        this.gamePlay_Control().speedGame = 0;
        girlTalk.Talk(GetGirlTalk(3));
        yield return new WaitUntil(() => girlTalk.closeTalk);

        yield return StartCoroutine(MoveHero());
        yield return new WaitForSeconds(1);
        yield return StartCoroutine(CallNextWave());
        // CallNextWave ends with enemy calls blocked, so they are turned back on to keep waves
        // coming during the 20 s wait.
        gamePlay_SpawnEnemy.canCallEnemies = true;
        yield return new WaitForSeconds(20);

        yield return StartCoroutine(HeroUseSkill());
        yield return new WaitForSeconds(5);
        /* 4 */
        this.gamePlay_Control().speedGame = 0;
        // The final line's callback resumes play, records the tutorial as finished and calls Skip
        // to restore every control.
        girlTalk.Talk(GetGirlTalk(4),()=>
        {
            this.gamePlay_Control().gameState = GameState.playing;
            this.gamePlay_Control().speedGame = 1;
            SavePrefs.SetInt("SkipMap2", 1);
            Skip();
        });
    }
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
    /// TowerLand1 receives both the archer and the wizard tower in BuildTowerInit.
    /// </summary>
    ITowerLand iTowerLand_Init
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand1");
        }
    }
    ITowerLand iTowerLand_Soldier
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand4");
        }
    }
    /// <summary>
    /// Both the archer and the wizard tower go onto TowerLand1. The archer gets its levels before
    /// building, the wizard gets level 2 so that one upgrade reaches the 3 that UpgradeTower waits
    /// for, and after 0.5 s the soldier tower is built on TowerLand4 and leveled.
    /// </summary>
    IEnumerator BuildTowerInit()
    {
        GameObject towerArcher = additionTowerManagerArcher.CreateItem();
        ITower iTowerArcher = towerArcher.GetComponent<ITower>();
        iTowerArcher.LevelExtra2 = 2;
        iTowerArcher.Level = 5;
        iTowerLand_Init.BuildTower(towerArcher);

        GameObject towerWizart = additionTowerManagerWizart.CreateItem();
        iTowerWizart = towerWizart.GetComponent<ITower>();
        iTowerWizart.Level = 2;
        iTowerLand_Init.BuildTower(towerWizart);

        yield return new WaitForSeconds(.5f);
        GameObject towerSoldier = additionTowerManagerSoldier.CreateItem();
        iTowerLand_Soldier.BuildTower(towerSoldier);
        ITower iTowerSoldier = towerSoldier.GetComponent<ITower>();
        iTowerSoldier.LevelExtra1 = 2;
        iTowerSoldier.Level = 4;
        ActiveObject(null, false);
    }
    /// <summary>
    /// Allows enemy calls, waits until the next-wave button exists and points at it, waits for the
    /// player to call the wave, then blocks further calls.
    /// </summary>
    IEnumerator CallNextWave()
    {
        gamePlay_SpawnEnemy.canCallEnemies = true;
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.lastNextWave);
        hand.Hint(gamePlay_SpawnEnemy.lastNextWave.transform.position);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        hand.Off();

        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        gamePlay_SpawnEnemy.canCallEnemies = false;
    }
    /// <summary>
    /// The player first selects TowerLand1, with only its collider active. Then only the upgrade
    /// icon is clickable, and selection is locked so the tower stays chosen. The step ends when the
    /// wizard goes from level 2 to 3.
    /// </summary>
    IEnumerator UpgradeTower()
    {
        this.gamePlay_Control().gameState = GameState.playing;
        ActiveObject(iTowerLand_Init.towerLand, false);
        hand.Hint(ChangeToPosUI(iTowerLand_Init.towerLand .transform.position));
        camera_Move.Active = false;
        yield return new WaitUntil(() => SelectTower.Instance.iTowerLand == iTowerLand_Init);
        SelectTower.Instance.Active = false;
        hand.Hint(ChangeToPosUI(iconUpgradeTower2.transform.position));
        ActiveObject(iconUpgradeTower2, false);
        yield return new WaitUntil(() => iTowerWizart.Level == 3);
        hand.Off();
        SelectTower.Instance.Active = true;
        SelectTower.Instance.UnSelect();
        this.gamePlay_Control().speedGame = 1;
        // revert true with a null obj re-enables every listed collider.
        ActiveObject(null, true);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        camera_Move.Active = true;
    }
    /// <summary>
    /// Waits for the current call window to close, blocks further calls, and lets enemies build up
    /// to at least 11 plus 20 s. It then hits every Enemy_Control in the scene with the full-map
    /// arrows.
    /// </summary>
    IEnumerator CallItemFullMap()
    {
        this.gamePlay_Control().gameState = GameState.free;
        yield return new WaitUntil(()=> !gamePlay_SpawnEnemy.canCallWave);
        yield return new WaitForSeconds(1);
        gamePlay_SpawnEnemy.canCallEnemies = false;
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.countAllEnemiesInMap > 10);
        yield return new WaitForSeconds(20);

        // FindObjectsOfType returns only active objects, so only enemies present right now are
        // targeted.
        Enemy_Control[] enemies = FindObjectsOfType<Enemy_Control>();
        heroFireArrowFullMap.Attack(enemies);
        AudioManager.PlaySoundStatic("FireArrowFullMap");

        yield return new WaitForSeconds(1.5f);
    }
    /// <summary>
    /// Opens the hero UI and waits until the hero exists. It registers the hero's collider with
    /// ActiveObject, then walks the hero to (0, -1, -1) with attacks off, and they come back on in
    /// the arrival callback.
    /// </summary>
    IEnumerator CallHero()
    {
        yield return null;
        heroUI_Setup.Active = true;
        yield return new WaitUntil(()=> heroUI_Instantiate.hero != null);
        // Adds the hero each time this runs. Skip calls CallHero only when there is no hero yet.
        listObjectActive.Add(heroUI_Instantiate.hero);
        yield return new WaitForSeconds(1);

        bool heroMoveComplete = false;
        IHero iHero = heroUI_Instantiate.hero.GetComponent<IHero>();
        iHero.SetCanAttack(false);
        iHero.StopAction();
        iHero.posStand = iHero.MoveTo(new Vector3(0, -1, -1), delegate
        {
            iHero.IdleAction();
            iHero.SetCanAttack(true);
            heroMoveComplete = true;
        });
        yield return new WaitUntil(()=>heroMoveComplete);
    }
    /// <summary>
    /// Makes the hero the only clickable object and waits until GetObject holds the hero's
    /// IAdditionManager. It then waits for a click near (4, 0, 0) and walks the hero there.
    /// </summary>
    IEnumerator MoveHero()
    {
        camera_Move.Active = false;
        this.gamePlay_Control().gameState = GameState.playing;
        ActiveObject(heroUI_Instantiate.hero, false);
        GetObject.Instance.Active = true;
        hand.Hint(ChangeToPosUI(heroUI_Instantiate.hero.transform.position));
        
        IAdditionManager iAdditionManager = heroUI_Instantiate.hero.GetComponent<IAdditionManager>();
        yield return new WaitUntil(()=> GetObject.Instance.iAdditionManager == iAdditionManager);


        /* Choice Position*/
        this.gamePlay_Control().gameState = GameState.free;
        Vector3 posMoveTo = new Vector3(4, 0, 0);
        hand.Hint(ChangeToPosUI(posMoveTo));
        // The click must land within 0.5 world units of the target, measured on x and y only,
        // because both points are compared as Vector2.
        yield return new WaitUntil(()=> Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), posMoveTo) < .5f);
        hand.Off();
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;

        this.gamePlay_Control().speedGame = 1;
        this.gamePlay_Control().gameState = GameState.free;

        bool heroMoveComplete = false;
        IHero iHero = heroUI_Instantiate.hero.GetComponent<IHero>();
        iHero.SetCanAttack(false);
        iHero.StopAction();
        iHero.posStand = iHero.MoveTo(posMoveTo, delegate
        {
            iHero.IdleAction();
            iHero.SetCanAttack(true);
            heroMoveComplete = true;
        });
        yield return new WaitUntil(()=>heroMoveComplete);
    }
    /// <summary>
    /// Shows a fixed line that is not taken from LanguageManager. After it closes, only the skill
    /// button is clickable until the player taps it.
    /// </summary>
    IEnumerator HeroUseSkill()
    {
        GetObject.Instance.Active = false;
        this.gamePlay_Control().speedGame = 0;
        girlTalk.Talk("ANH HÙNG CÓ THỂ SỬ DỤNG KỸ NĂNG CỦA MÌNH ĐỂ TẠO RA MỘT SỨC MẠNH CỰC LỚN... HÃY THỬ NGAY!");
        yield return new WaitUntil(()=> girlTalk.closeTalk);
        this.gamePlay_Control().gameState = GameState.playing;

        // A real-time wait, because WaitForSecondsRealtime does not depend on Time.timeScale.
        yield return new WaitForSecondsRealtime(1);
        hand.Hint(skill.transform.position);
        ActiveObject(skill, false);

        // The tap is measured in UI-camera space against the skill button's position, within 0.5
        // units.
        yield return new WaitUntil(()=>Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("ui")), skill.transform.position) < .5f);
        // This code detects the tap itself, so it selects the skill on the player's behalf.
        skill.GetComponent<IAdditionManager>().Select();
        hand.Off();

        this.gamePlay_Control().speedGame = 1;
        this.gamePlay_Control().gameState = GameState.free;
    }
    /// <summary>
    /// Projects a main-camera world point to screen pixels, then back into the UI camera's world,
    /// so a hint lands on the same screen spot.
    /// </summary>
    Vector3 ChangeToPosUI(Vector3 pos)
    {
        return CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(pos));
    }
    public void Skip()
    {
        // The sequence's nested steps run as coroutines of their own, so all of them are stopped.
        if (actionControl != null)
            StopAllCoroutines();

        // StopAllCoroutines also ends a CallHero that was in progress. A new one is started after
        // the stop, so it survives and still summons the hero.
        if(heroUI_Instantiate.hero == null)
        {
            StartCoroutine(CallHero());
        }

        hand.Off();
        girlTalk.Off();
        bossTalk.Off();
        camera_Move.Active = true;
        skip.SetActive(false);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        this.gamePlay_Control().speedGame = 1;
        this.gamePlay_Control().gameState = GameState.playing;
        ActiveObject(null, true);
        // Reopens the upgrade circle that ActionControl closed at the start.
        circleUpgradeTower_Setup.Open(true);
        SelectTower.Instance.Active = true;
        GetObject.Instance.Active = true;
        // GetObject is switched back on in case a stopped step, such as HeroUseSkill, left it off.
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
    }
    Vector3 GetMousePosition(Camera camView)
    {
        return (camView.ScreenToWorldPoint(Input.mousePosition));
    }

}
