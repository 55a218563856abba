// Stand-in for the prefab files the GamePlay scene loads or references: map 1 (roads, tower lands, hero
// point), the goblin and the orc in Resources "Enemies" (the other enemies in ScenePlayEnemies), the next-wave
// marker and the bonus effect. Art is blank.
using System.Collections.Generic;
using buttonNextWave;
using enemy;
using map;
using road;
using Spine.Unity;
using towerLand;
using UnityEngine;

static partial class ScenePlay
{
    static void RegisterPrefabs()
    {
        EngineLoop.RegisterPrefab("MapGame/Map1", Map1);
        RegisterTowers();
        RegisterRing();
        RegisterHeroes();
        RegisterItems();
        EngineLoop.RegisterPrefab("Enemies/Goblin", () => Enemy("Goblin", 2f));
        EngineLoop.RegisterPrefab("Enemies/Orc", () => Enemy("Orc", 1.4f));
        RegisterEnemies();
        EngineLoop.RegisterPrefab("GamePlay/NextWave", NextWave);
        EngineLoop.RegisterPrefab("GamePlay/EffectBonus", () =>
        {
            GameObject g = Build.Obj("EffectBonus");
            Build.Art(g.transform);
            return g;
        });
    }

    /// <summary>Two walking roads that meet before the exit at the right, four tower lands and the hero's point.</summary>
    static GameObject Map1()
    {
        GameObject map = Build.Obj("Map1");
        Build.Art(map.transform, "Background");
        GameObject roads = Build.Obj("Roads", map.transform);
        Road(roads.transform, "Road1", -14, 3, -8, 3, -4, 0, 2, 0, 6, -3, 14, -3);
        Road(roads.transform, "Road2", 0, 8, 0, 3, 2, 0, 6, -3, 14, -3);
        Land(map.transform, "TowerLand1", -6, 1.5f);
        Land(map.transform, "TowerLand2", -1, -1.5f);
        Land(map.transform, "TowerLand3", 2, 2);
        Land(map.transform, "TowerLand4", 5, -0.5f);
        GameObject hero = Build.Obj("PosHero", map.transform, 8, -1.5f);
        map.Add<Map_Sub>();
        map.Add<Map_Control>();
        map.Add<Map_Data>("allRoad", roads, "posInitHero", hero.transform);
        return map;
    }

    /// <summary>A road whose children are its waypoints, from the entry to the exit.</summary>
    static void Road(Transform parent, string name, params float[] xy)
    {
        GameObject g = Build.Obj(name, parent);
        for (int i = 0; i < xy.Length; i += 2) Build.Obj("P" + (i / 2 + 1), g.transform, xy[i], xy[i + 1]);
        g.Add<Road_Sub>();
        g.Add<Road_Control>();
        g.Add<Road_Data>("typeMove", TypeCharacterMove.walk);
    }

    static void Land(Transform parent, string name, float x, float y)
    {
        GameObject g = Build.Obj(name, parent, x, y);
        // z follows y, as InitPosition2D keeps it in the editor; units and ranges measure from there.
        g.transform.localPosition = new Vector3(x, y, y);
        g.Add<BoxCollider2D>("size", new Vector2(1.2f, 0.8f));
        g.Add<TowerLand>();
        g.Add<TowerLand_BuildTower>("parent", Build.Obj("Towers", g.transform).transform);
        g.Add<TowerLand_Data>();
        g.Add<TowerLand_Display>("rangerRenderer", Build.Art(g.transform, "Ranger"), "nextRangerRenderer", Build.Art(g.transform, "NextRanger"),
            "scaleRangerRenderer", Build.Art(g.transform, "ScaleRanger"), "icon", Build.Art(g.transform, "Icon"), "iconSprs", new[] { new Sprite(), new Sprite() });
        g.Add<TowerLand_SoldierData>("posInitSoldier", Build.Obj("PosSoldier", g.transform, 0, -1).transform);
        g.Add<TowerLand_HellFire>();
        g.Add<TowerLand_Hint>("hintBuildObj", Build.Art(g.transform, "HintBuild").gameObject, "hintHellFireObj", Build.Art(g.transform, "HintHellFire").gameObject,
            "hintUpgrade", Build.Art(g.transform, "HintUpgrade").gameObject);
    }

    /// <summary>A walking melee enemy on a Spine skeleton; its data sits beside it at the same path.</summary>
    static GameObject Enemy(string name, float speed)
    {
        return Enemy<EnemyMelee_Attack, Character_Die>(name, speed);
    }

    /// <summary>What every unit on the map has: its animation, body, health and blood bar over its head.</summary>
    static void CharacterParts(GameObject g, Transform body, SkeletonAnimation skeleton, GameObject blood, float size)
    {
        g.Add<Character_Animation>("skeletonAnimation", skeleton);
        g.Add<Character_Body>("body", body, "centerTrans", Build.Obj("Center", g.transform, 0, 0.4f).transform, "size", size);
        g.Add<Character_Healthy>();
        g.Add<Character_Display>("bloodBar", Build.Art(blood.transform, "Bar").gameObject, "blood", blood);
    }

    /// <summary>An enemy of any kind: its attack and its death (ScenePlayEnemies sets the kind's own fields).</summary>
    static GameObject Enemy<TAttack, TDie>(string name, float speed) where TAttack : Enemy_Attack where TDie : Character_Die
    {
        GameObject g = Build.Obj(name);
        GameObject body = Build.Obj("Body", g.transform);
        SkeletonAnimation skeleton = Build.Obj("Skeleton", body.transform).Add<SkeletonAnimation>();
        skeleton.DeclareAnimation("run", 0.8f);
        skeleton.DeclareAnimation("idle", 1f);
        skeleton.DeclareAnimation("attack", 0.8f, (0.5f, "attack"));
        skeleton.DeclareAnimation("die", 0.6f);
        GameObject blood = Build.Obj("Blood", g.transform, 0, 0.9f).Off();
        g.Add<Enemy_Control>();
        g.Add<Enemy_Sub>();
        g.Add<Enemy_Data>("data", Resources.Load<EnemyData>("Enemies/" + name));
        g.Add<Enemy_Movement>("stateMove", "run", "speedMove", speed);
        g.Add<TAttack>("listCanAttack", new List<TypeCharacterMove> { TypeCharacterMove.walk },
            "stateAttack", "attack", "stateIdle", "idle", "eventAttack", "attack");
        CharacterParts(g, body.transform, skeleton, blood, 0.6f);
        g.Add<Character_Receive>();
        g.Add<TDie>("stateDie", "die", "soundDie", "Enemy_Die");
        Foe(g, skeleton);
        return g;
    }

    /// <summary>The marker at a road's entry: a tap selects it and shows its bonus, a second tap calls the wave.</summary>
    static GameObject NextWave()
    {
        GameObject g = Build.Obj("NextWave");
        g.layer = UI;
        GameObject iconObj = Build.Obj("Icon", g.transform);
        GameObject bonus = Build.Obj("Bonus", g.transform);
        g.Add<Rigidbody2D>();
        var handle = g.Add<NextWave_Handle>();
        g.Add<NextWave_Sub>();
        g.Add<NextWave_Control>();
        g.Add<NextWave_Display>("icon", iconObj.Add<SpriteRenderer>(), "selectedObj", Build.Art(g.transform, "Selected").gameObject, "bonus", bonus,
            "iconObj", iconObj, "sprites", new[] { new Sprite(), new Sprite() }, "bonusText", Build.Text(bonus.transform, "Text"));
        g.Add<NextWave_Follow>("arrow", Build.Art(g.transform, "Arrow").gameObject, "filledRenderer", Build.Art(g.transform, "Filled"));
        Build.Button(g, handle, "OnClickNextWave");
        return g;
    }
}
