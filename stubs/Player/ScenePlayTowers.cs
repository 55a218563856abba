// Stand-in for the GamePlay scene's tower parts and the prefab files they use: the HUD tower slots, the effects
// that CallEffect pools, the four tower kinds (levels 1 to 5) with their soldiers and projectiles, the enemies'
// layer and collider, maps 2 to 4, and the units that `show` lists. Art is blank.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using getTower;
using map;
using soldier;
using Spine.Unity;
using tower;
using towerLand;
using UnityEngine;

static partial class ScenePlay
{
    static int EnemyLayer, SoldierLayer;
    static readonly List<TypeCharacterMove> Walk = new List<TypeCharacterMove> { TypeCharacterMove.walk };
    static readonly List<TypeCharacterMove> WalkFly = new List<TypeCharacterMove> { TypeCharacterMove.walk, TypeCharacterMove.fly };

    static void RegisterTowers()
    {
        EnemyLayer = Layer("Enemy");
        SoldierLayer = Layer("Soldier");
        EngineLoop.RegisterPrefab("Towers/TowerSoldier", TowerSoldier);
        EngineLoop.RegisterPrefab("Towers/TowerArcher", TowerArcher);
        EngineLoop.RegisterPrefab("Towers/TowerWizart", TowerWizart);
        EngineLoop.RegisterPrefab("Towers/TowerCannon", TowerCannon);
        EngineLoop.RegisterPrefab("Towers/Soldier", Soldier);
        EngineLoop.RegisterPrefab("Towers/Arrow", () => Shot<Arrow>("Arrow"));
        EngineLoop.RegisterPrefab("Towers/ArrowFire", () => Shot<Arrow>("ArrowFire"));
        EngineLoop.RegisterPrefab("Towers/Cannon", () => Shot<Cannon>("Cannon"));
        EngineLoop.RegisterPrefab("Towers/Lightning", () => Effect("Lightning", 0.3f).gameObject.Add<SpriteRenderer>().gameObject);
        EngineLoop.RegisterPrefab("Towers/Ghost", () => Build.Obj("Ghost").Add<Ghost>("speedMove", 3f).gameObject);
        EngineLoop.RegisterPrefab("Towers/HealCircle", () => Plain("HealCircle"));
        EngineLoop.RegisterPrefab("Towers/Rocket", () =>
        {
            GameObject g = Build.Obj("Rocket");
            g.Add<RocketChase>();
            Build.Set(g.GetComponent<ChaseMove>(), "speed", 6f, "speedRotate", 4f, "timeUp", 0.3f);
            return g;
        });
        for (int i = 0; i < 25; i++)
        {
            int index = i;
            if (i == 5) continue;
            EngineLoop.RegisterPrefab("GamePlay/Effect" + i, () => EffectAt(index));
        }
        // Roads, tower lands 1 above a road (their soldiers' flag sits on it) and the hero's point.
        EngineLoop.RegisterPrefab("MapGame/Map2", () => Map("Map2", new[] { -8, 3, 1, 0, -5, 2, 6, 1, -2.5f, -3 }, 11, -0.5f,
            new float[] { -14, 2, -6, 2, -2, -1, 4, -1, 8, 1, 14, 1 }, new float[] { -4, -8, -4, -4, -2, -1, 4, -1, 8, 1, 14, 1 }));
        EngineLoop.RegisterPrefab("MapGame/Map3", () => FlyRoad(Map("Map3", new[] { -6, 1, -1, 3.2f, 3, 4, 6.5f, 2.2f, -7, -2 }, 12, -1.5f,
            new float[] { -14, 0, -4, 0, 0, 3, 5, 3, 8, -0.5f, 14, -0.5f }, new float[] { -14, -3, -5, -3, -4, 0, 0, 3, 5, 3, 8, -0.5f, 14, -0.5f }), -14, 4, -6, 0.1f, 2, 1.5f, 14, 1.5f));
        EngineLoop.RegisterPrefab("MapGame/Map4", () => FlyRoad(Map("Map4", new float[] { -7, 4, -3, 4, 0, 2, 4, 0, 7, 0, -6, -2 }, 11, 1.5f,
            new float[] { -14, 3, -2, 3, 2, -1, 14, -1 }, new float[] { -14, -3, -4, -3, 2, -1, 14, -1 }), -14, 6, -5, 2.5f, 3, 1.5f, 14, 2));
    }

    /// <summary>A layer of this name, added to the Player's table when missing.</summary>
    static int Layer(string name)
    {
        if (!Build.layers.Contains(name)) Build.layers.Add(name);
        return Build.layers.IndexOf(name);
    }

    /// <summary>An enemy's target parts: its layer and collider, its opponents' layer, a Renderer under the skeleton.</summary>
    static void Foe(GameObject g, SkeletonAnimation skeleton)
    {
        g.layer = EnemyLayer;
        g.Add<CircleCollider2D>("radius", 0.3f, "offset", new Vector2(0, 0.3f));
        skeleton.gameObject.Add<Renderer>();
        Build.Set(g.GetComponent<Enemy_Attack>(), "layerOpp", (LayerMask)(1 << SoldierLayer | 1 << HeroLayer));
    }

    /// <summary>The HUD slot of each tower kind, in TypeTower order, on the UI layer at the bottom left.</summary>
    static AdditionTowerManager[] Slots(Transform hud, Camera ui)
    {
        var slots = new AdditionTowerManager[4];
        for (int i = 0; i < 4; i++)
        {
            var type = (TypeTower)i;
            GameObject g = Build.Obj(type.ToString(), hud, -7.5f + 1.6f * i, -4);
            g.layer = UI;
            g.Add<BoxCollider2D>("size", new Vector2(1.4f, 1.4f));
            slots[i] = g.Add<AdditionTowerManager>("towerIndex", i, "cameraView", ui, "selectedObj", Build.Art(g.transform, "Selected").gameObject,
                "costText", Build.Text(g.transform, "Cost", "", 0, -0.6f), "icon", Build.Art(g.transform, "Icon"),
                "lockObj", Build.Text(g.transform, "Lock", "locked").gameObject, "TypeTower", type);
        }
        return slots;
    }

    /// <summary>The effects that CallEffect pools by index; index 5 is the wave bonus already set.</summary>
    static void Effects(GameObject[] effects)
    {
        for (int i = 0; i < effects.Length; i++)
            if (effects[i] == null) effects[i] = Resources.Load<GameObject>("GamePlay/Effect" + i);
    }

    /// <summary>
    /// One effect: most play once and turn themselves off; the hell fire (11), shield (19) and stun (23) last until
    /// their caller ends them; 15, 16 and 21 live as long as Effect.Life says; 18 follows its target.
    /// </summary>
    static GameObject EffectAt(int index)
    {
        if (index == 18) return Build.Obj("Effect18").Add<EffectFollow>().gameObject;
        if (index == 11 || index == 19 || index == 23) return Plain("Effect" + index);
        if (index == 15 || index == 16 || index == 21) return Build.Obj("Effect" + index).Add<Effect>().gameObject;
        return Effect("Effect" + index, 0.5f).gameObject;
    }

    static GameObject Plain(string name)
    {
        GameObject g = Build.Obj(name);
        Build.Art(g.transform);
        return g;
    }

    /// <summary>An effect whose clip turns it off (Effect.Off) after the given time.</summary>
    static Effect Effect(string name, float time)
    {
        GameObject g = Build.Obj(name);
        Build.Clips<Animation>(g, Build.Clip("Play", time, (time, "Off")));
        return g.Add<Effect>();
    }

    /// <summary>A projectile on a ParabolMove arc (which its RequireComponent adds).</summary>
    static GameObject Shot<T>(string name) where T : Component
    {
        GameObject g = Build.Obj(name);
        T shot = g.Add<T>();
        if (shot is Arrow) Build.Set(shot, "spriteRenderer", Build.Art(g.transform), "states", new[] { new Sprite(), new Sprite() });
        return g;
    }

    /// <summary>Each level's data asset of a tower kind (TowerData_Wizart and TowerData_Cannon for those kinds); "4-2" is level 4's second sub-level.</summary>
    static T[] Datas<T>(string kind, params object[] levels) where T : Object
    {
        return levels.Select(l => Resources.Load<T>("Towers/" + kind + l)).ToArray();
    }

    /// <summary>
    /// The parts every tower kind shares: its data by level, display (a child per level), hell fire bounce,
    /// the drag-and-drop TowerAddition and a collider to find it by. The kind's own parts come in between.
    /// </summary>
    static GameObject Tower<TData>(string kind, TypeTower type, out GameObject[] levels) where TData : Tower_Data
    {
        GameObject g = Build.Obj("Tower" + kind);
        g.Add<BoxCollider2D>("size", new Vector2(1, 1.2f), "offset", new Vector2(0, 0.4f));
        g.Add<TData>("typeTower", type, "datas", Datas<TowerData>(kind, 1, 2, 3), "datasExtra1", Datas<TowerData>(kind, 4, "4-2"),
            "datasExtra2", Datas<TowerData>(kind, 5, "5-2"), "voiceUpgrade1", "Tower" + kind + "_Upgrade1", "voiceUpgrade2", "Tower" + kind + "_Upgrade2");
        levels = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            levels[i] = Build.Obj("Level" + (i + 1), g.transform).Off();
            Build.Art(levels[i].transform);
        }
        g.Add<Tower_Display>("towerWithLevels", levels);
        return g;
    }

    static void TowerEnd(GameObject g)
    {
        if (g.GetComponent<Tower_HellFire>() == null) g.Add<Tower_HellFire>();
        g.Add<TowerAddition>();
    }

    static GameObject TowerSoldier()
    {
        GameObject g = Tower<Tower_Data>("Soldier", TypeTower.towerSoldier, out _);
        g.Add<TowerSoldier_Sub>();
        g.Add<TowerSoldier_Control>();
        g.Add<TowerSoldier_Action>("soldierSource", Resources.Load<GameObject>("Towers/Soldier"));
        g.Add<TowerSoldier_DataSoldier>("datas", Datas<SoldierData>("Soldier", 1, 2, 3), "datasExtra1", Datas<SoldierData>("Soldier", 4, "4-2"),
            "datasExtra2", Datas<SoldierData>("Soldier", 5, "5-2"));
        g.Add<TowerSoldier_HellFire>();
        TowerEnd(g);
        return g;
    }

    /// <summary>Each level has an archer whose clip event OnEventAttack looses the arrow.</summary>
    static GameObject TowerArcher()
    {
        GameObject g = Tower<TowerArcher_Data>("Archer", TypeTower.towerArcher, out GameObject[] levels);
        g.Add<Tower_Sub>();
        g.Add<Tower_Control>();
        var archerLevels = new TowerArcher_Level[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject archer = Build.Obj("Archer", levels[i].transform, 0, 0.8f);
            Animator anim = Build.Clips<Animator>(archer, Build.Clip("Idle", 1),
                Build.Clip("FrontAttack", 0.5f, (0.3f, "OnEventAttack")), Build.Clip("BehindAttack", 0.5f, (0.3f, "OnEventAttack")));
            var soldierArcher = archer.Add<SoldierArcher>("anim", anim, "posAttack", Build.Obj("PosAttack", archer.transform, 0.2f, 0.2f).transform,
                "arrowSource", Resources.Load<GameObject>("Towers/Arrow"), "arrowFireSource", Resources.Load<GameObject>("Towers/ArrowFire"));
            archerLevels[i] = levels[i].Add<TowerArcher_Level>("soldierArchers", new[] { soldierArcher });
        }
        g.Add<TowerArcher_Action>("towerArcher_Levels", archerLevels, "listCanAttack", WalkFly, "layerOpp", (LayerMask)(1 << EnemyLayer));
        TowerEnd(g);
        return g;
    }

    static GameObject TowerWizart()
    {
        GameObject g = Tower<Tower_Data>("Wizart", TypeTower.towerWizart, out _);
        Transform posAttack = Build.Obj("PosAttack", g.transform, 0, 1.2f).transform;
        g.Add<Tower_Sub>();
        g.Add<TowerWizart_Control>();
        g.Add<TowerWizart_Action>("lightningSource", Resources.Load<GameObject>("Towers/Lightning"), "posAttack", posAttack,
            "listCanAttack", WalkFly, "layerOpp", (LayerMask)(1 << EnemyLayer));
        g.Add<TowerWizart_Heal>("healCircleSource", Resources.Load<GameObject>("Towers/HealCircle"), "layerOpp", (LayerMask)(1 << SoldierLayer));
        g.Add<TowerWizart_GhostAttack>("ghostSource", Resources.Load<GameObject>("Towers/Ghost"), "posAttack", posAttack, "layerOpp", (LayerMask)(1 << EnemyLayer));
        TowerEnd(g);
        return g;
    }

    /// <summary>Each level's cannon fires its shell on the Spine event "fire"; levels 4 and 5 add their own attacks.</summary>
    static GameObject TowerCannon()
    {
        GameObject g = Tower<Tower_Data>("Cannon", TypeTower.towerCannon, out GameObject[] levels);
        g.Add<Tower_Sub>();
        g.Add<TowerCannon_Control>();
        var cannons = new TowerCannon_Level[5];
        var skeletons = new SkeletonAnimation[5];
        for (int i = 0; i < 5; i++)
        {
            skeletons[i] = Build.Obj("Skeleton", levels[i].transform).Add<SkeletonAnimation>();
            skeletons[i].DeclareAnimation("idle", 1);
            skeletons[i].DeclareAnimation("attack", 0.6f, (0.2f, "fire"));
            skeletons[i].DeclareAnimation("superAttack", 1, (0.5f, "superFire"));
            cannons[i] = levels[i].Add<TowerCannon_Level>("skeletonAnimation", skeletons[i], "stateIdle", "idle", "stateAttack", "attack",
                "eventAttacks", new[] { "fire" }, "posAttacks", new[] { Build.Obj("PosAttack", levels[i].transform, 0, 0.9f).transform },
                "cannonSource", Resources.Load<GameObject>("Towers/Cannon"));
        }
        LayerMask enemies = 1 << EnemyLayer;
        g.Add<TowerCannon_Action>("towerCannon_Levels", cannons, "listCanAttack", Walk, "layerOpp", enemies);
        g.Add<TowerCannon_AroundAttack>("skeletonAnimation", skeletons[3], "stateSuperAttack", "superAttack", "eventSuperAttack", "superFire", "layerOpp", enemies);
        g.Add<TowerCannon_SuperRocket>("skeletonAnimation", skeletons[4], "stateSuperAttack", "superAttack", "eventSuperAttack", "superFire",
            "posAttackRocket", Build.Obj("PosRocket", levels[4].transform, 0, 1).transform, "rocketSource", Resources.Load<GameObject>("Towers/Rocket"), "layerOpp", enemies);
        TowerEnd(g);
        return g;
    }

    /// <summary>A melee soldier of the soldier tower on a Spine skeleton: it hits on the event "hit".</summary>
    static GameObject Soldier()
    {
        GameObject oppFly = null;
        GameObject g = SoldierUnit("Soldier", new[] { "level1", "level2", "level3", "level4", "level5" }, u =>
        {
            oppFly = Build.Obj("OppFly", u.transform, 0, 1.2f).Off();
            oppFly.Add<Effect>();
            u.Add<SoldierMelee_Data>();
            u.Add<SoldierMelee_Attack>("listCanAttack", Walk, "layerOpp", (LayerMask)(1 << EnemyLayer), "stateAttack", "attack", "stateIdle", "idle", "eventAttack", "hit");
        });
        g.Add<AdditionMoveSoldier>();
        g.Add<SoldierMelee_Receive>("oppFly", oppFly);
        return Died(g);
    }

    /// <summary>
    /// What every soldier has: its layer and collider, a Spine skeleton (idle, run, attack with "hit", die), its blood
    /// bar, and the army and character parts. parts adds its data and attack, which Soldier_Control requires.
    /// </summary>
    static GameObject SoldierUnit(string name, string[] skins, System.Action<GameObject> parts, params (string name, float duration)[] animations)
    {
        GameObject g = Build.Obj(name);
        g.layer = SoldierLayer;
        g.Add<CircleCollider2D>("radius", 0.3f, "offset", new Vector2(0, 0.3f));
        GameObject body = Build.Obj("Body", g.transform);
        SkeletonAnimation skeleton = Build.Obj("Skeleton", body.transform).Add<SkeletonAnimation>();
        skeleton.gameObject.Add<Renderer>();
        foreach (var a in animations) skeleton.DeclareAnimation(a.name, a.duration);
        skeleton.DeclareAnimation("idle", 1);
        skeleton.DeclareAnimation("run", 0.6f);
        skeleton.DeclareAnimation("attack", 0.6f, (0.35f, "hit"));
        skeleton.DeclareAnimation("die", 0.6f);
        GameObject blood = Build.Obj("Blood", g.transform, 0, 0.9f).Off();
        g.Add<Soldier_Sub>();
        parts(g);
        g.Add<Soldier_Control>();
        Build.Set(g.GetComponent<Army_Movement>(), "stateIdle", "idle", "stateRun", "run", "speedMove", 3f);
        g.Add<Army_AutoHeal>();
        g.Add<Army_ActionIdle>("body", body.transform);
        g.Add<Soldier_Display>("skeletonAnimation", skeleton, "skins", skins, "selectedObj", Build.Art(g.transform, "Selected").gameObject);
        CharacterParts(g, body.transform, skeleton, blood, 0.5f);
        return g;
    }

    /// <summary>A soldier's death; the walk (PolyNav) keeps z, so z is kept at y at run time, as for every unit on the map.</summary>
    static GameObject Died(GameObject g)
    {
        g.Add<Character_Die>("stateDie", "die", "soundDie", "Soldier_Die");
        g.Add<InitPosition2D>("runTime", true);
        return g;
    }

    /// <summary>A map as Map1 is built: its roads (entry to exit), tower lands TowerLand1… and the hero's point.</summary>
    static GameObject Map(string name, float[] lands, float heroX, float heroY, params float[][] roads)
    {
        GameObject map = Build.Obj(name);
        Build.Art(map.transform, "Background");
        GameObject roadsObj = Build.Obj("Roads", map.transform);
        for (int i = 0; i < roads.Length; i++) Road(roadsObj.transform, "Road" + (i + 1), roads[i]);
        for (int i = 0; i < lands.Length; i += 2) Land(map.transform, "TowerLand" + (i / 2 + 1), lands[i], lands[i + 1]);
        GameObject hero = Build.Obj("PosHero", map.transform, heroX, heroY);
        map.Add<Map_Sub>();
        map.Add<Map_Control>();
        map.Add<Map_Data>("allRoad", roadsObj, "posInitHero", hero.transform);
        return map;
    }

    /// <summary>For `show`: each tower with its kind and level, each soldier and each living enemy, with place and HP.</summary>
    internal static string Units()
    {
        var s = new StringBuilder();
        foreach (TowerLand land in Object.FindObjectsOfType<TowerLand>())
            foreach (ITower t in land.listTower)
                s.AppendLine("tower " + t.TypeTower + " level " + t.Level + " on " + land.name + " " + Place(land.transform));
        foreach (Soldier_Sub u in Object.FindObjectsOfType<Soldier_Sub>())
            s.AppendLine("soldier " + Place(u.transform) + " HP " + Hp(u));
        foreach (Enemy_Sub e in Object.FindObjectsOfType<Enemy_Sub>().Where(e => e.isLife()))
            s.AppendLine("enemy " + e.name.Replace("(Clone)", "") + " " + Place(e.transform) + " HP " + Hp(e));
        return s.ToString();
    }
    static string Place(Transform t)
    {
        return "(" + t.position.x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + t.position.y.ToString("0.0", CultureInfo.InvariantCulture) + ")";
    }
    static string Hp(ICharacter_Healthy c)
    {
        return System.Math.Ceiling(c.Hp) + "/" + System.Math.Ceiling(c.MaxHp);
    }
}
