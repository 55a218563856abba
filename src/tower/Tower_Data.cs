/*
 * Holds a tower's type, its per-level data tables, current level and extra-branch counters, plus
 * the land and manager it belongs to. LevelInit is read from StaticData for this tower type once,
 * in Awake.
 */
using soldier;
using UnityEngine;

namespace tower
{
public class Tower_Data : MonoBehaviour
{
    [SerializeField] private TypeTower typeTower;
    [SerializeField] private TowerData[] datas;
    [SerializeField] private TowerData[] datasExtra1;
    [SerializeField] private TowerData[] datasExtra2;
    [SerializeField] private string voiceUpgrade1;
    [SerializeField] private string voiceUpgrade2;
    public ITowerLand iTowerLand { get; set; }
    public TowerData towerData { get; set; }

    private int level = 0;
    private int levelInit;

    private void Awake()
    {
        levelInit = StaticData.GetLevelTower(TypeTower);
    }

    /// <summary>
    /// Levels 1 to 3 clone datas[level-1]. Level 4 clones the entry for LevelExtra1 from
    /// datasExtra1, and level 5 the entry for LevelExtra2 from datasExtra2, each capped at the
    /// table's last entry. For example, level 4 with LevelExtra1 at 3 and two entries returns
    /// datasExtra1[1]. Levels above 5 log a message and return null.
    /// </summary>
    public virtual TowerData GetDataWithLevel(int level)
    {
        if (level <= 3)
        {
            return (TowerData) datas[level - 1].Clone();
        }
        else
        {
            if (level == 4)
            {
                return (TowerData) datasExtra1[Mathf.Min(LevelExtra1, datasExtra1.Length) - 1].Clone();
            }
            else if (level == 5)
            {
                return (TowerData) datasExtra2[Mathf.Min(LevelExtra2, datasExtra2.Length) - 1].Clone();
            }
        }
        
        
        Debug.Log("Khong  ton tai level " + level);
        return null;
    }

    public virtual int Level
    {
        get => level;
        set
        {
            // The level is stored first. Then level 4 plays voiceUpgrade1 and level 5 plays
            // voiceUpgrade2; other levels are silent.
            level = value;
            if (value == 4)
            {
                AudioManager.PlaySoundStatic(voiceUpgrade1);
            }
            else if (value == 5)
            {
                AudioManager.PlaySoundStatic(voiceUpgrade2);
            }
        } 
    }

    public int LevelExtra1 { get; set; } 
    public int LevelExtra2 { get; set; } 

    public int LevelInit => levelInit;

    public TypeTower TypeTower => typeTower;
    public IAdditionManager iAdditionMoveSoldierManager { get; set; }
}
}
