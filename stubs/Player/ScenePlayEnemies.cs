// Stand-in for the prefab files of the enemy kinds beyond melee, in Resources "Enemies": bomb, carry (it shoots the
// towers' arrow), healer, two lives, flying and the orange dragon (with its fireball). Art is blank.
using System.Collections.Generic;
using enemy;
using road;
using UnityEngine;

static partial class ScenePlay
{
    static void RegisterEnemies()
    {
        EngineLoop.RegisterPrefab("Enemies/Bomber", () => Enemy<EnemyBomb_Attack, Character_Die>("Bomber", 1.8f));
        EngineLoop.RegisterPrefab("Enemies/Carry", () =>
        {
            GameObject g = Enemy<EnemyCarry_Attack, Character_Die>("Carry", 1.6f);
            Build.Set(g.GetComponent<EnemyCarry_Attack>(), "arrowSource", Resources.Load<GameObject>("Towers/Arrow"), "posAttackArrow", Build.Obj("PosAttackArrow", g.transform, 0.2f, 0.6f).transform);
            return g;
        });
        EngineLoop.RegisterPrefab("Enemies/Shaman", () =>
        {
            // The healer's opponents are its own kind: enemies, walking or flying.
            GameObject g = Enemy<EnemyHeal_Attack, Character_Die>("Shaman", 1.5f);
            Build.Set(g.GetComponent<EnemyHeal_Attack>(), "layerOpp", (LayerMask)(1 << g.layer),
                "listCanAttack", new List<TypeCharacterMove> { TypeCharacterMove.walk, TypeCharacterMove.fly });
            return g;
        });
        EngineLoop.RegisterPrefab("Enemies/Ogre", () =>
        {
            GameObject g = Enemy<EnemyMelee_Attack, Enemy2Healthy_Die>("Ogre", 1.2f);
            Build.Set(g.GetComponent<Enemy2Healthy_Die>(), "enemySpawnData", Resources.Load<EnemyData>("Enemies/Orc"));
            return g;
        });
        EngineLoop.RegisterPrefab("Enemies/Bat", () => Enemy<EnemyMelee_Attack, Character_Die>("Bat", 2.4f));
        EngineLoop.RegisterPrefab("Enemies/OrangeDragon", () =>
        {
            GameObject g = Enemy<EnemyOrangeDragon_Attack, Character_Die>("OrangeDragon", 1.3f);
            GameObject fireBall = Build.Obj("FireBall");
            Build.Art(fireBall.transform);
            fireBall.Add<FireBall>("speed", 6f);
            Build.Set(g.GetComponent<EnemyOrangeDragon_Attack>(), "fireBallSource", fireBall,
                "posAttackFireBall", Build.Obj("PosAttackFireBall", g.transform, 0.4f, 0.5f).transform);
            return g;
        });
    }

    /// <summary>A map with a road that only fliers take, from the entry to the exit, beside its walking roads.</summary>
    static GameObject FlyRoad(GameObject map, params float[] xy)
    {
        Transform roads = map.transform.GetChild(1);
        Road(roads, "FlyRoad", xy);
        roads.GetChild(roads.childCount - 1).GetComponent<Road_Data>().typeMove = TypeCharacterMove.fly;
        return map;
    }
}
