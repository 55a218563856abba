// Stand-in for the GamePlay scene's tutorial parts: map 1's intro clip and boss scene (the boss and his flag on Spine
// skeletons, the door and trap animators, the girls who walk out of the door and their points), the tutorials of maps
// 2 and 3, the talk bubbles and the hand. Art is blank.
using System.Collections.Generic;
using getTower;
using soldier;
using Spine.Unity;
using UnityEngine;

static partial class ScenePlay
{
    /// <summary>
    /// Map 1's parts beside the talks and the hand: the intro, whose clip ends with Complete; the boss scene at the
    /// top left of the map, where the door lets three girls out onto the first road; the free soldier tower's slot;
    /// and the HUD slots, whose colliders the tutorial turns off and on.
    /// </summary>
    static void TutorialMap1(Tutorial_Map1 tutor, AdditionTowerManager[] slots)
    {
        GameObject intro = Build.Obj("Intro", tutor.transform);
        Build.Clips<Animator>(intro, Build.Clip("Intro", 3, (3, "Complete")));
        GameObject scene = Build.Obj("SceneBossCallWave").Off();
        GameObject door = Build.Obj("Door", scene.transform, -11, 5);
        Build.Art(door.transform);
        GameObject trap = Build.Obj("Trap", scene.transform, -12.5f, 4.5f);
        Build.Art(trap.transform);
        var points = new Transform[3];
        for (int i = 0; i < points.Length; i++) points[i] = Build.Obj("PosSoldier" + (i + 1), scene.transform, -10 + i, 3 - i % 2 * 0.6f).transform;
        Build.Set(tutor, "intro", intro.Add<Intro>(), "sceneBossCallWave", scene, "bossCallWave", Boss(scene.transform),
            "girlDefenseSource", GirlInMap(), "additionTowerManagerSoldier", slots[0], "posInitSoldier", points, "posRootSoldier", door.transform,
            "doorAnim", Build.Clips<Animator>(door, Build.Clip("Close", 0.5f), Build.Clip("Open", 0.5f)),
            "trapAmin", Build.Clips<Animator>(trap, Build.Clip("Idle", 1), Build.Clip("broken", 0.5f)),
            "listObjectActive", new List<GameObject>(System.Array.ConvertAll(slots, s => s.gameObject)));
    }

    /// <summary>
    /// Map 2's tutorial, in the HUD's view: the starting towers from the archer, wizard and soldier slots, the ring's
    /// second upgrade item (the wizard's, stacked second on TowerLand1), the volley of arrows over the whole map from above
    /// it, the hero's HUD that it turns on and its Skill1 button; the colliders it turns off and on are these and the HUD's
    /// slots (it adds the hero). Its Skip starts hidden: on level 1 it shows once SkipMap2 is saved.
    /// </summary>
    static void TutorialMap2(Transform hud, AdditionTowerManager[] slots, mainCamera.Camera_Move move, GamePlay_SpawnEnemy spawn,
        mainCamera.Camera_ZoomStart zoomStart, upgradeTowerInGame.CircleUpgradeTower_Setup ring)
    {
        GameObject g = Build.Obj("Tutorial_Map2", null, 100, 0);
        var tutor = g.AddComponent<Tutorial_Map2>();
        GameObject skip = Build.Button("Skip", g.transform, 7.5f, -4.3f, tutor, "Skip", null, "Skip").gameObject;
        skip.layer = UI;
        GameObject arrows = Build.Obj("HeroFireArrowFullMap");
        var heroUI = hud.gameObject.GetComponentsInChildren<HeroUI_Setup>(true)[0];
        GameObject upgrade2 = ring.Get<GameObject[]>("towers")[1], skill = heroUI.gameObject.GetComponentsInChildren<AdditionSkillHero>(true)[0].gameObject;
        Build.Set(tutor, "skip", skip.Off(), "girlTalk", Talk("GirlTalk", g.transform), "bossTalk", Talk("BossTalk", g.transform), "hand", Hand(g.transform),
            "camera_ZoomStart", zoomStart, "camera_Move", move, "gamePlay_SpawnEnemy", spawn, "circleUpgradeTower_Setup", ring,
            "additionTowerManagerSoldier", slots[0], "additionTowerManagerArcher", slots[1], "additionTowerManagerWizart", slots[2], "iconUpgradeTower2", upgrade2,
            "heroFireArrowFullMap", arrows.Add<HeroFireArrowFullMap>("posAttack", Build.Obj("PosAttack", arrows.transform, 0, 8).transform,
                "arrowSource", Resources.Load<GameObject>("Towers/Arrow")),
            "heroUI_Setup", heroUI, "heroUI_Instantiate", heroUI.GetComponent<HeroUI_Instantiate>(), "skill", skill,
            "listObjectActive", new List<GameObject>(System.Array.ConvertAll(slots, s => s.gameObject)) { upgrade2, skill });
    }

    /// <summary>
    /// Map 3's tutorial, in the HUD's view: the free level-4 cannon from the cannon slot, the girl defender's slot as
    /// the free item and the road point where the hand drops it, the hell fire slot; the colliders it turns off and on
    /// are the HUD's slots (it adds the cannon and the hero). Its Skip starts hidden, as nothing in it shows Skip.
    /// </summary>
    static void TutorialMap3(Transform hud, AdditionTowerManager[] slots, mainCamera.Camera_Move move, GamePlay_SpawnEnemy spawn)
    {
        GameObject g = Build.Obj("Tutorial_Map3", null, 100, 0);
        var tutor = g.AddComponent<Tutorial_Map3>();
        GameObject skip = Build.Button("Skip", g.transform, 7.5f, -4.3f, tutor, "Skip", null, "Skip").gameObject;
        skip.layer = UI;
        GameObject free = hud.gameObject.GetComponentsInChildren<AdditionItemGirlDefenseManager>(true)[0].gameObject;
        var fire = hud.gameObject.GetComponentsInChildren<AdditionHellFireManager>(true)[0];
        Build.Set(tutor, "skip", skip.Off(), "girlTalk", Talk("GirlTalk", g.transform), "bossTalk", Talk("BossTalk", g.transform), "hand", Hand(g.transform),
            "camera_Move", move, "gamePlay_SpawnEnemy", spawn, "heroUI_Instantiate", hud.gameObject.GetComponentsInChildren<HeroUI_Instantiate>(true)[0],
            "additionTowerManagerCannon", slots[3], "itemManager", hud.gameObject.GetComponentsInChildren<ItemManager>(true)[0], "itemFreeObj", free,
            "posUseItemFree", Build.Obj("PosUseItemFree", g.transform, -102, 1.5f).transform, "additionHellFireManager", fire,
            "listObjectActive", new List<GameObject>(System.Array.ConvertAll(slots, s => s.gameObject)) { free, fire.gameObject });
    }

    /// <summary>The boss who runs out to break the trap and back in to call the waves; his flag falls at the call.</summary>
    static BossCallWave Boss(Transform scene)
    {
        GameObject g = Build.Obj("Boss", scene, -12, 6.5f);
        SkeletonAnimation skeleton = Build.Obj("Skeleton", g.transform).Add<SkeletonAnimation>("animationName", "idle", "loop", true);
        skeleton.DeclareAnimation("idle", 1.2f, (0.6f, "breath"));
        skeleton.DeclareAnimation("runOut", 0.6f, (0.1f, "run1"), (0.4f, "run2"));
        skeleton.DeclareAnimation("runIn", 0.6f, (0.1f, "run1"), (0.4f, "run2"));
        skeleton.DeclareAnimation("attack", 1);
        skeleton.DeclareAnimation("callWave", 1.5f, (0.8f, "call"));
        SkeletonAnimation flag = Build.Obj("Flag", g.transform, 1, 0).Add<SkeletonAnimation>("animationName", "idle", "loop", true);
        flag.DeclareAnimation("idle", 1);
        flag.DeclareAnimation("die", 0.8f);
        return g.Add<BossCallWave>("skeletonAnimation", skeleton, "skeletonAnimationFlag", flag, "stateRunOut", "runOut", "stateRunIn", "runIn",
            "stateAttack", "attack", "stateIdle", "idle", "stateCallWave", "callWave", "eventRun1", "run1", "eventRun2", "run2",
            "eventBreath", "breath", "eventCall", "call", "p1", Build.Obj("P1", scene, -11, 6.5f).transform, "p2", Build.Obj("P2", scene, -13, 6.5f).transform);
    }

    /// <summary>The girls' template, off in the scene: a level-1 melee soldier (the soldier tower's level-1 data) that hits on "hit".</summary>
    static GameObject GirlInMap()
    {
        GameObject g = SoldierUnit("GirlInMap", new[] { "girl" }, u =>
        {
            u.Add<Soldier_Data>("data", new ArmyData[] { Resources.Load<SoldierData>("Towers/Soldier1") });
            u.Add<SoldierInMap_Attack>("listCanAttack", Walk, "layerOpp", (LayerMask)(1 << EnemyLayer), "stateAttack", "attack", "stateIdle", "idle", "eventAttack", "hit");
        }).Off();
        g.Add<Character_Receive>();
        Died(g);
        g.Add<SoldierInMap_Init>("stateIdle", "idle");
        return g;
    }

    /// <summary>A tutorial speech bubble, hidden until it talks; its Continue button closes it, and its closing clip hides it.</summary>
    internal static CharacterTalk Talk(string name, Transform parent)
    {
        GameObject g = Build.Obj(name, parent, 0, -3).Off();
        Animator anim = Build.Clips<Animator>(g, Build.Clip("apear", 0.3f), Build.Clip("apear1", 0.3f), Build.Clip("apear2", 0.3f),
            Build.Clip("disapear", 0.3f, (0.3f, "m_IsActive")), Build.Clip("disapear1", 0.3f, (0.3f, "m_IsActive")),
            Build.Clip("disapear2", 0.3f, (0.3f, "m_IsActive")));
        anim.updateMode = AnimatorUpdateMode.UnscaledTime;
        var talk = g.Add<CharacterTalk>("anim", anim, "describeText", Build.Text(g.transform, "Describe"));
        Build.Button("Continue", g.transform, 3, -1, talk, "OnContinue", null, "Continue").gameObject.layer = UI;
        return talk;
    }

    /// <summary>The tutorial's pointer, hidden until it hints.</summary>
    internal static Hand Hand(Transform parent)
    {
        GameObject hand = Build.Obj("Hand", parent).Off();
        return hand.Add<Hand>("circle", Build.Art(hand.transform, "Circle").gameObject, "bg", Build.Art(hand.transform, "Bg").gameObject);
    }
}
