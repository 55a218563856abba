/*
 * Runs a level's enemy waves from a DataSpawnEnemy asset chosen by level and map number. For each
 * wave, SpawnControl picks a random road for every enemy and puts a clickable next-wave marker at
 * the start of each distinct road. It then waits for NextWave, called from a marker or from the
 * next-wave settings, to set canCallWave. Next it spawns the groups with their delays, tracks live
 * enemies through death and end-of-road callbacks, and moves on once at most half the wave's count
 * remain on the map. After the last wave it waits for an empty map and an unpaused game, then
 * reports a win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UI.Image;

public class GamePlay_SpawnEnemy : MonoBehaviour
{
    /// <summary>
    /// Enemy prefabs are sorted by enemyData.index. allListEnemy holds one object pool per prefab
    /// at the same array position.
    /// </summary>
    GameObject[] enemySources;
    List<GameObject>[] allListEnemy;

    DataSpawnEnemy data_Spawn_Enemy;
    GamePlay_Control gamePlay_Control;

    [SerializeField]
    GameObject nextWaveSource;
    INextWave iNextWaveOld;
    [SerializeField]
    GameObject line;

    /// <summary>
    /// Gates the start of every wave; SpawnControl waits on it before rolling the wave's roads.
    /// </summary>
    [HideInInspector]
    public bool canCallEnemies = true;
    List<RoadEnemy> listRoadOfEnemies = new List<RoadEnemy>();

    List<GameObject> listNextWave = new List<GameObject>();
    List<INextWave> listINextWaves = new List<INextWave>();

    void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
        Init();
    }

    void Start()
    {
        StartCoroutine(SpawnControl());
        StartCoroutine(RandomEnemiesSound());
        StartCoroutine(RandomEnemiesSoundDie());
    }

    #region PROPERTY
    int countEnemiesSpawned;
    int maxEnemiesSpawnInWave;
    int countEnemiesSpawnInWave
    {
        // Pushes the new value to the display together with maxEnemiesSpawnInWave, so the maximum
        // must be set before this is written.
        set
        {
            gamePlay_Control.DisplayCountEnemies(value, maxEnemiesSpawnInWave);

            countEnemiesSpawned = value;
        }
        get
        {
            return countEnemiesSpawned;
        }
    }

    public bool canCallWave { set; get; }

    /// <summary>
    /// The 1-based number of the wave currently being prepared or spawned.
    /// </summary>
    int waves;
    public int Waves
    {
        get { return waves; }
    }
    #endregion

    IEnumerator SpawnControl()
    {
        yield return new WaitForSeconds(1f);
        // The first wave is held back until the game reaches the playing state, plus short delays
        // before and after.
        yield return new WaitUntil(() => gamePlay_Control.gameState == GamePlay_GameState.GameState.playing);
        yield return new WaitForSeconds(0.5f);

        int maxWaves = data_Spawn_Enemy.waves.Length;

        for (int waves = 0; waves < maxWaves; waves++)
        {
            canCallWave = false;
            yield return new WaitUntil(() => canCallEnemies);

            // The loop variable shadows this field, so the field is written explicitly. NextWave
            // reads it to play a sound on the first wave.
            this.waves = waves + 1;

            DataSpawnEnemy.Wave.InfoEnemySpawn[] info_Enemy_InWave = data_Spawn_Enemy.waves[waves].infoEnemySpawnsInWave;

            List<RoadEnemy> listCallNextWave = new List<RoadEnemy>();
            listINextWaves.Clear();
            listRoadOfEnemies.Clear();
            listCallNextWave.Clear();
            for (int i = 0; i < info_Enemy_InWave.Length; i++)
            {
                DataSpawnEnemy.Wave.InfoEnemySpawn info_Enemy_Spawn = info_Enemy_InWave[i];

                for (int j = 0; j < info_Enemy_Spawn.countEnemy; j++)
                {
                    RoadEnemy road_Enemy = new RoadEnemy();
                    road_Enemy.typeRoad = GetTypeMove(info_Enemy_Spawn.enemyIndex);
                    // Picks a road index from 0 up to, but not including, the map's road count for
                    // this move type.
                    road_Enemy.indexRoad = Random.Range(0, Extension.map_Sub(this).maxRoad(road_Enemy.typeRoad));
                    listRoadOfEnemies.Add(road_Enemy);

                    // Only one marker is placed per distinct road and move type. For example,
                    // three enemies on road 2 and one on road 0 of the same type give two markers.
                    // Markers get fill false only on the first wave.
                    if (listCallNextWave.FindIndex(x => x.indexRoad == road_Enemy.indexRoad && x.typeRoad == road_Enemy.typeRoad) == -1)
                    {
                        CallNextWave(road_Enemy.typeRoad, road_Enemy.indexRoad, waves != 0);
                        listCallNextWave.Add(road_Enemy);
                    }
                }
            }

            gamePlay_Control.DisplayWave(waves + 1, maxWaves);
            yield return new WaitUntil(() => canCallWave == true);
            // The maximum is set before the count is reset, so the display shows 0 of this wave's
            // total.
            maxEnemiesSpawnInWave = listRoadOfEnemies.Count;
            countEnemiesSpawnInWave = 0;
            for (int groupEnemies = 0; groupEnemies < info_Enemy_InWave.Length; groupEnemies++)
            {
                DataSpawnEnemy.Wave.InfoEnemySpawn info_Enemy_Spawn = info_Enemy_InWave[groupEnemies];
                // timeSpawnGroup is waited before every group, including the first. timeSpawn is
                // waited only between enemies within a group.
                yield return new WaitForSeconds(info_Enemy_Spawn.timeSpawnGroup);
                for (int countEnemies = 0; countEnemies < info_Enemy_Spawn.countEnemy; countEnemies++)
                {
                    if (countEnemies != 0)
                        yield return new WaitForSeconds(info_Enemy_Spawn.timeSpawn);

                    GameObject enemy = CreateEnemy(info_Enemy_Spawn.enemyIndex);
                    IEnemy iEnemy = enemy.GetComponent<IEnemy>();
                    iEnemy.Init();
                    // Roads are used in the order they were rolled, because this loop walks groups
                    // and counts in the same order as the rolling loop above.
                    RoadEnemy road_Enemy = listRoadOfEnemies[countEnemiesSpawnInWave];
                    // The third argument is a random int from 0 to 2. When the enemy reaches the
                    // end, it is removed, costs one health and lowers the live count.
                    iEnemy.Move(Extension.map_Sub(this).GetPointsInRoad(road_Enemy.typeRoad, road_Enemy.indexRoad, Random.Range(0, 3)), 0, () =>
                    {
                        iEnemy.DestroyCharacter();
                        gamePlay_Control.Healthy -= 1;
                        countAllEnemiesInMap--;
                    });
                    iEnemy.AddEventOnDie(() =>
                    {
                        // Killing an enemy pays its costDie into the player's money.
                        gamePlay_Control.Money += iEnemy.enemyData.costDie;
                    });
                    countEnemiesSpawnInWave += 1;
                }
            }

            // Waiting next wave
            yield return new WaitUntil(() => countAllEnemiesInMap <= listRoadOfEnemies.Count / 2);
        }

        yield return new WaitUntil(() => countAllEnemiesInMap == 0);
        yield return new WaitUntil(() => gamePlay_Control.gameState != GamePlay_GameState.GameState.pause);
        // The state becomes free two seconds before WinGame is called.
        gamePlay_Control.gameState = GamePlay_GameState.GameState.free;
        yield return new WaitForSeconds(2f);
        gamePlay_Control.WinGame();
    }


    TypeCharacterMove GetTypeMove(int enemyIndex)
    {
        return enemySources[enemyIndex].GetComponent<Enemy_Data>().enemyData.typeMove;
    }
    void Init()
    {
        // Sorting by enemyData.index lets the enemyIndex values in the spawn data address prefabs
        // by that index order.
        enemySources = Resources.LoadAll<GameObject>("Enemies");
        List<GameObject> list = new List<GameObject>(enemySources);
        list.Sort((GameObject x, GameObject y) =>
        {
            return x.GetComponent<Enemy_Data>().enemyData.index.CompareTo(y.GetComponent<Enemy_Data>().enemyData.index);
        });
        enemySources = list.ToArray();
        allListEnemy = new List<GameObject>[enemySources.Length];
        for (int i = 0; i < allListEnemy.Length; i++)
        {
            allListEnemy[i] = new List<GameObject>();
        }

        // The asset path is built from GameSetup.level and GameSetup.map.
        data_Spawn_Enemy = Resources.Load<DataSpawnEnemy>("Level" + GameSetup.level + "/Data Spawn Enemy  Map " + GameSetup.map);

        // The next-wave settings call NextWave directly, so they can release a wave without a
        // marker click.
        buttonNextWave.NextWaveSettings.Instance.onOff = NextWave;
    }

    #region IsEnemyCreate
    public int countAllEnemiesInMap {
        set; get;
    }
    #endregion

    //enemyIndex = index enemy sources in Data Spawn Enemy Map
    public GameObject CreateEnemy(int enemyIndex)
    {
        GameObject enemy = StaticFunc.PoolingObj(allListEnemy[enemyIndex], enemySources[enemyIndex]);
        enemy.SetActive(true);
        // Every spawned enemy raises the live count. Its die callback lowers the count and sets
        // the flag that lets a death sound play.
        countAllEnemiesInMap += 1;
        enemy.GetComponent<IEnemy>().AddEventOnDie(() =>
        {
            countAllEnemiesInMap--;
            callDie = true;
        });
        return enemy;
    }

    public GameObject lastNextWave {
        set; get;
    }
    void CallNextWave(TypeCharacterMove typeRoad, int indexRoad, bool fill)
    {
        // Markers come from a pool, so markers turned off in earlier waves are reused.
        GameObject nextWave = StaticFunc.PoolingObj(listNextWave, nextWaveSource);
        nextWave.SetActive(true);
        lastNextWave = nextWave;
        INextWave iNextWave = nextWave.GetComponent<INextWave>();
        listINextWaves.Add(iNextWave);
        List<Vector3> listPoint = Extension.map_Sub(this).GetPointsInRoad(typeRoad, indexRoad, 0);
        // The marker is placed at the first point of the road's variant 0.
        iNextWave.Follow(listPoint[0], typeRoad, fill);

        // The first click selects the marker and draws its road. A click on an already selected
        // marker pays any bonus, with an effect and sound, then starts the wave.
        nextWave.GetComponent<NextWave_Handle>().onClickNextWave = () =>
        {
            if (!iNextWave.isSelected)
            {
                ShowInfo(listPoint, iNextWave);
            }
            else
            {
                if (iNextWave.Bonus > 0)
                {
                    GameObject call_Effect = CallEffect.Call(5);
                    call_Effect.SetActive(true);
                    call_Effect.transform.position = nextWave.transform.position + new Vector3(0, 0, -0.1f);
                    gamePlay_Control.Money += iNextWave.Bonus;
                    AudioManager.PlaySoundStatic("CallNextWave");
                }
                NextWave();
            }
        };
    }
    void ShowInfo(List<Vector3> listPoint, INextWave iNextWave)
    {
        // Deselects the previously chosen marker before selecting this one, so only one marker
        // shows as selected.
        SelectNextWave(false);
        iNextWaveOld = iNextWave;
        SelectNextWave(true);
        ShowRoad(listPoint);
    }
    void ShowRoad(List<Vector3> listPoint)
    {
        line.SetActive(true);
        line.GetComponent<CreateLine>().CreateLineRenderer(listPoint);
    }
    void OffRoad()
    {
        line.GetComponent<CreateLine>().Off();
    }

    public System.Action onNextWave {
        set; get;
    }
    void NextWave()
    {
        // Hides every marker and the drawn road, then sets canCallWave, which releases the waiting
        // SpawnControl.
        onNextWave?.Invoke();
        SelectNextWave(false);
        OffAllNextWaves();
        OffRoad();
        canCallWave = true;
        gamePlay_Control.HintNextWave();
        // waves is still 1 here while the first wave is waiting to be released.
        if (waves == 1)
            AudioManager.PlaySoundStatic("FirstCallWave");
    }
    void SelectNextWave(bool selected)
    {
        if (iNextWaveOld != null)
            iNextWaveOld.OnSelected(selected);
    }
    void OffAllNextWaves()
    {
        for (int i = 0; i < listINextWaves.Count; i++)
            listINextWaves[i].Off();
    }
    Vector2 mousePos {
        get {
            return CameraManager.GetCamera("ui").ScreenToWorldPoint(Input.mousePosition);
        }
    }

    #region SOUND

    IEnumerator RandomEnemiesSound()
    {
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            // Waits 2 to 19 whole seconds, because the int overload of Random.Range excludes its
            // maximum. Then it waits until more than 3 enemies are alive and plays one of sounds 1
            // to 37.
            yield return new WaitForSeconds(Random.Range(2, 20));
            yield return new WaitUntil(() => countAllEnemiesInMap > 3);
            AudioManager.PlaySoundStatic("Enemies_SoundRandom" + Random.Range(1, 38));
        }
    }
    bool callDie;
    IEnumerator RandomEnemiesSoundDie()
    {
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            yield return new WaitForSeconds(Random.Range(2, 20));
            // The flag is cleared after the random wait, so only deaths after that point trigger a
            // sound, and at most one sound plays per cycle. Sounds are numbered 1 to 9.
            callDie = false;
            yield return new WaitUntil(() => callDie == true);
            AudioManager.PlaySoundStatic("Enemies_Die" + Random.Range(1, 10));
        }
    }

    #endregion

    void Update()
    {
        // Releasing the mouse anywhere that has no marker under it deselects the current marker
        // and hides its road.
        if(iNextWaveOld != null && iNextWaveOld.isSelected && Input.GetMouseButtonUp(0) && StaticFunc.GetObjAtPosition<INextWave>(mousePos) == null)
        {
            SelectNextWave(false);
            OffRoad();
        }
    }

    /// <summary>
    /// One enemy's rolled road: a move type and an index among that type's roads.
    /// </summary>
    struct RoadEnemy
    {
        public TypeCharacterMove typeRoad;
        public int indexRoad;
    }
}
