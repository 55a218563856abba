/*
 * Runs the map 3 tutorial and disables itself on other maps. After the hero spawns, it builds a
 * cannon tower on TowerLand1. At wave 2 it teaches the free item, and at wave 3 the hell fire.
 * Each lesson sets game speed to 0, shows a talk, and leaves only one collider in listObjectActive
 * enabled. A hand hint, mapped into UI-camera space, points the way, and the lesson waits for the
 * player to pick the addition and click within 0.5 units of the spot before everything is
 * restored. Skip aborts the sequence and restores that same state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using map;
using mainCamera;
using hero;
using UnityEngine.SceneManagement;
using enemy;

public class Tutorial_Map3 : MonoBehaviour
{
    [SerializeField] private CharacterTalk girlTalk = null, bossTalk = null;
    [SerializeField] private Hand hand = null;
    [SerializeField] private Camera_Move camera_Move = null;
    [SerializeField] private GamePlay_SpawnEnemy gamePlay_SpawnEnemy = null;
    [SerializeField] private HeroUI_Instantiate heroUI_Instantiate = null;
    private Coroutine actionControl;
    [SerializeField] private List<GameObject> listObjectActive = new List<GameObject>();
    [SerializeField] private getTower.AdditionTowerManager additionTowerManagerCannon = null;
    [SerializeField] private ItemManager itemManager = null;
    [SerializeField] private GameObject itemFreeObj = null;
    [SerializeField] private Transform posUseItemFree = null;
    [SerializeField] private AdditionHellFireManager additionHellFireManager;
    [SerializeField] private GameObject skip;

    void Start()
    {
        if (GameSetup.map != 3)
        {
            enabled = false;
        }
        else
        {
            actionControl = StartCoroutine(ActionControl());
        }
    }
    /// <summary>
    /// Looks up localized text keys numbered by talk step.
    /// </summary>
    string GetGirlTalk(int talkCount)
    {
        return language.LanguageManager.GetText("girlTalkMap3-talk" + talkCount);
    }
    IEnumerator ActionControl()
    {
        // The hero joins the list so its collider follows the same locking.
        yield return new WaitUntil(() => heroUI_Instantiate.hero != null);
        listObjectActive.Add(heroUI_Instantiate.hero);
        yield return new WaitForSeconds(3);
        BuildTowerInit();
        // Re-enables every listed collider after the build locked them all.
        ActiveObject(null, true);
        yield return StartCoroutine(UseItem());
        yield return StartCoroutine(UseHellFire());
    }
    /// <summary>
    /// With revert false, only obj's collider is enabled; with revert true, all except obj's are;
    /// so (null) disables all and (null, true) enables all. Every listed object needs a Collider2D.
    /// </summary>
    void ActiveObject(GameObject obj, bool revert = false)
    {
        for (int i = 0; i < listObjectActive.Count; i++)
        {
            bool active = listObjectActive[i] == obj;
            if (revert)
            {
                active = !active;
            }
            listObjectActive[i].GetComponent<Collider2D>().enabled = active;
        }
    }
    ITowerLand iTowerLand_Init
    {
        get
        {
            // Null when no tower land is named "TowerLand1".
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand1");
        }
    }
    void BuildTowerInit()
    {
        var objTower = additionTowerManagerCannon.CreateItem();
        var tower = objTower.GetComponent<ITower>();
        // The tower is configured before building; it is added to the list before
        // ActiveObject(null), so its collider is locked too.
        tower.LevelExtra1 = 2;
        tower.Level = 4;
        iTowerLand_Init.BuildTower(objTower);
        listObjectActive.Add(objTower);
        ActiveObject(null);
    }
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
    IEnumerator UseItem()
    {
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.Waves == 2);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        yield return new WaitForSeconds(1);
        camera_Move.Active = false;
        // Speed stays 0 after the talk's callback sets the state back to playing, until the click
        // at the end of the lesson.
        this.gamePlay_Control().speedGame = 0;
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;
        girlTalk.Talk(GetGirlTalk(1),
        () =>
        {
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        });
        yield return new WaitUntil(() => girlTalk.closeTalk);
        itemManager.Active = true;
        // WaitForSecondsRealtime counts unscaled time, so it passes whatever Time.timeScale is.
        yield return new WaitForSecondsRealtime(1);
        hand.Hint(itemFreeObj.transform.position);
        ActiveObject(itemFreeObj);
        var iAdditionManagerFree = itemFreeObj.GetComponent<IAdditionManager>();
        // Waits until the player picks this item as the current addition.
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == iAdditionManagerFree);
        GetObject.Instance.Active = false;
        hand.Hint(ChangeToPosUI(posUseItemFree.transform.position));
        // The click is turned into main-camera world space; Vector2.Distance ignores z.
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), posUseItemFree.position) < .5f);
        hand.Off();
        GetObject.Instance.Active = true;
        camera_Move.Active = true;
        ActiveObject(null, true);
        this.gamePlay_Control().speedGame = 1;
    }
    IEnumerator UseHellFire()
    {
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.Waves == 3);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        // Twenty seconds of scaled time after wave 3 becomes callable.
        yield return new WaitForSeconds(20f);
        ActiveObject(additionHellFireManager.gameObject);
        yield return new WaitForSeconds(1);
        camera_Move.Active = false;
        this.gamePlay_Control().speedGame = 0;
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;
        // The talks are chained, and playing resumes only after the second one closes.
        girlTalk.Talk(GetGirlTalk(2),
        () =>
        {
            girlTalk.Talk(GetGirlTalk(3),
            () =>
            {
                this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
            });
        });
        yield return new WaitUntil(() => girlTalk.closeTalk);
        additionHellFireManager.Open = true;
        yield return new WaitForSecondsRealtime(1);
        hand.Hint(additionHellFireManager.transform.position);
        IAdditionManager iAdditionManager = additionHellFireManager;
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == iAdditionManager);
        GetObject.Instance.Active = false;
        hand.Hint(ChangeToPosUI(iTowerLand_Init.position));
        // Only the tower land stays clickable, replacing the hell fire manager enabled earlier.
        ActiveObject(iTowerLand_Init.towerLand);
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), iTowerLand_Init.position) < .5f);
        hand.Off();
        GetObject.Instance.Active = true;
        camera_Move.Active = true;
        ActiveObject(null, true);
        this.gamePlay_Control().speedGame = 1;
    }
    /// <summary>
    /// Maps a main-camera world point to screen space, then into UI-camera world space, so the hand
    /// overlays the object.
    /// </summary>
    Vector3 ChangeToPosUI(Vector3 pos)
    {
        return CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(pos));
    }
    public void Skip()
    {
        // The sequence's nested steps run as coroutines of their own, so all of them are stopped.
        if (actionControl != null)
        {
            StopAllCoroutines();
        }
        hand.Off();
        girlTalk.Off();
        bossTalk.Off();
        camera_Move.Active = true;
        skip.SetActive(false);
        // Enemy calling is re-enabled, since the tutorial steps may have left it off.
        gamePlay_SpawnEnemy.canCallEnemies = true;
        this.gamePlay_Control().speedGame = 1;
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        ActiveObject(null, true);
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
    }
    Vector3 GetMousePosition(Camera camView)
    {
        return camView.ScreenToWorldPoint(Input.mousePosition);
    }
}
