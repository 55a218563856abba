/*
 * Holds an enemy spawn plan as an asset. The wave data is an array of waves, and each wave is a
 * list of spawn entries giving group timing, an enemy index, a count and a per-enemy interval. The
 * hidden lists and numbers hold level and wave settings that the default inspector does not show.
 * InfoIndexEnemiesOfWave wraps a list of ints so that a list of lists can be serialized.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Enemy/DataSpawnEnemy")]
public class DataSpawnEnemy : ScriptableObject {
    [HideInInspector]
    public int level = 1;
    [HideInInspector]
    public int maxWaves = 1;
    [HideInInspector]
    public List<EnemyData> listEnemiesData = new List<EnemyData>();
    [HideInInspector]
    public List<int> listCountDefaultEnemies = new List<int>();
    [HideInInspector]
    public List<InfoIndexEnemiesOfWave> listEnemiesIndexs = new List<InfoIndexEnemiesOfWave>();
    [HideInInspector]
    public int hpBaseOfWave;
    [HideInInspector]
    public float ratioLevelForWave;
    [HideInInspector]
    public bool customRange;
    public Wave[] waves;

    [System.Serializable]
    public class Wave {
        public InfoEnemySpawn[] infoEnemySpawnsInWave;

        [System.Serializable]
        public class InfoEnemySpawn {
            public float timeSpawnGroup;
            public int enemyIndex;
            /// <summary>
            /// With no value set, an entry spawns one enemy.
            /// </summary>
            public int countEnemy = 1;
            public float timeSpawn;
        }
    }
}

[System.Serializable]
public class InfoIndexEnemiesOfWave {
    [HideInInspector]
    public List<int> listEnemiesIndex = new List<int>();
}
