/*
 * Death handler for an enemy that, once it switches off, spawns another enemy at its position. The
 * new enemy is created with index one below enemySpawnData.index and continues along the same
 * waypoint list from the same waypoint.
 */
using UnityEngine;

public class Enemy2Healthy_Die : Character_Die
{
    [SerializeField]
    private EnemyData enemySpawnData;
    private Enemy_Control enemy_Control;
    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }
    public override void CallDie()
    {
        // Raises the map's enemy count at death; Off lowers it after creating the replacement, so
        // the count covers the gap between the two.
        this.gamePlay_Control().countAllEnemiesInMap++;
        base.CallDie();
    }
    protected override void Off()
    {
        base.Off();
        var enemy = this.gamePlay_Control().CreateEnemy(enemySpawnData.index - 1);
        enemy.transform.position = transform.position;
        this.gamePlay_Control().countAllEnemiesInMap--;
        var enem = enemy.GetComponent<IEnemy>();
        enem.Init();
        // If the replacement reaches the end of the road, it is destroyed and lowers both Healthy
        // and the enemy count. If it dies instead, it pays out its costDie.
        enem.Move(enemy_Control.ListPoint, enemy_Control.indexCurrent, () =>
        {
            enem.DestroyCharacter();
            this.gamePlay_Control().Healthy--;
            this.gamePlay_Control().countAllEnemiesInMap--;
        });
        enem.AddEventOnDie(() =>
        {
            this.gamePlay_Control().Money += enem.enemyData.costDie;
        });
    }
}
