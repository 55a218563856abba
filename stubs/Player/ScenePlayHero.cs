// Stand-in for the GamePlay scene's hero parts and the prefab files they use: the HUD's hero portrait and two
// skill buttons, each TypeHero's hero on a Spine skeleton with its arrows or
// fire balls and its skills' objects, and the hero's line in `show`. Art is blank.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using hero;
using Spine.Unity;
using UnityEngine;

static partial class ScenePlay
{
    static int HeroLayer;

    static void RegisterHeroes()
    {
        HeroLayer = Layer("Hero");
        EngineLoop.RegisterPrefab("Hero/heroArcher", HeroArcher);
        EngineLoop.RegisterPrefab("Hero/heroWizart", HeroWizart);
        EngineLoop.RegisterPrefab("Hero/FireBall", () => Build.Obj("FireBall").Add<FireBall>("speed", 6f).gameObject);
        EngineLoop.RegisterPrefab("Hero/Lightning", () => Effect("Lightning", 0.3f).gameObject);
        EngineLoop.RegisterPrefab("Hero/SkillTarget", () =>
        {
            GameObject g = Build.Obj("SkillTarget");
            Build.Art(g.transform);
            g.Add<ObjectSkillHero>();
            return g;
        });
    }

    /// <summary>
    /// The hero's part of the HUD: the portrait (a tap selects the hero) with its blood bar and reborn mask, the two
    /// skill buttons.
    /// </summary>
    static void HeroUI(Transform hud, Camera main)
    {
        GameObject g = Build.Obj("Hero", hud, 1, -4);
        GameObject portrait = Build.Obj("Portrait", g.transform);
        portrait.layer = UI;
        portrait.Add<BoxCollider2D>("size", new Vector2(1.2f, 1.2f));
        var move = portrait.Add<AdditionMoveHero>("selected", Build.Art(portrait.transform, "Selected").gameObject);
        SpriteRenderer icon = Build.Art(portrait.transform, "Icon");
        SpriteRenderer reborn = Build.Art(portrait.transform, "Reborn");
        reborn.enabled = false;
        var skills = new AdditionSkillHero[2];
        var icons = new SpriteRenderer[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject b = Build.Obj("Skill" + (i + 1), g.transform, 1.4f * (i + 1), 0);
            b.layer = UI;
            b.Add<BoxCollider2D>("size", new Vector2(1.2f, 1.2f));
            icons[i] = Build.Art(b.transform, "Icon");
            var reload = b.Add<HeroUI_ReloadSkill>("iconRenderer", icons[i], "renderCountTimeSkill", Build.Art(b.transform, "CountSkill"),
                "renderCountTimeReload", Build.Art(b.transform, "CountReload"), "loadedSkill", Build.Art(b.transform, "Loaded").gameObject);
            skills[i] = b.Add<AdditionSkillHero>("skillIndex", i + 1, "selected", Build.Art(b.transform, "Selected").gameObject,
                "heroUI_ReloadSkill", reload, "cameraView", main);
        }
        g.Add<HeroUI_Setup>();
        g.Add<HeroUI_Control>();
        g.Add<HeroUI_Display>("rendererBlood", Build.Art(portrait.transform, "Blood"), "iconRenderer", icon,
            "iconSkill1Renderer", icons[0], "iconSkill2Renderer", icons[1], "iconHero", icon);
        g.Add<HeroUI_Instantiate>("additionMoveHero", move, "additionSkillHeros", skills);
        g.Add<HeroUI_RebornHero>("maskReborn", reborn);

    }

    /// <summary>What every hero has: its layer and collider, skeleton, data by level, movement, body and the parts Hero_Control uses.</summary>
    static GameObject Hero(string name, TypeHero type, out SkeletonAnimation skeleton, params (string name, float duration, (float, string)[] events)[] animations)
    {
        GameObject g = Build.Obj(name);
        g.layer = HeroLayer;
        g.Add<BoxCollider2D>("size", new Vector2(0.7f, 1f), "offset", new Vector2(0, 0.4f));
        GameObject body = Build.Obj("Body", g.transform);
        skeleton = Build.Obj("Skeleton", body.transform).Add<SkeletonAnimation>();
        skeleton.gameObject.Add<Renderer>();
        foreach (string state in new[] { "idle", "run", "die" }) skeleton.DeclareAnimation(state, state == "idle" ? 1 : 0.6f);
        foreach (var a in animations) skeleton.DeclareAnimation(a.name, a.duration, a.events ?? new (float, string)[0]);
        GameObject blood = Build.Obj("Blood", g.transform, 0, 1.1f).Off();
        g.Add<Hero_Data>("data", Enumerable.Range(1, 12).Select(l => (ArmyData)Resources.Load<HeroData>("Hero/" + type + l)).ToArray(),
            "stateIdle", "idle", "typeHero", type, "voice", Resources.Load<HeroDatabase>(type.ToString()).voice);
        g.Add<PolyNavAgent>();
        g.Add<Army_AutoHeal>();
        g.Add<Army_ActionIdle>("body", body.transform);
        CharacterParts(g, body.transform, skeleton, blood, 0.6f);
        g.Add<Character_Receive>();
        g.Add<Character_Die>("stateDie", "die", "soundDie", "Hero_Die");
        g.Add<Hero_Display>("rangerRenderer", Build.Art(g.transform, "Ranger"));
        g.Add<AdditionMoveHero>();
        g.Add<InitPosition2D>("runTime", true);
        return g;
    }

    /// <summary>A skill's effect on the hero, shown for the skill's time.</summary>
    static GameObject SkillEffect(GameObject hero, string name)
    {
        GameObject g = Build.Obj(name, hero.transform).Off();
        Build.Art(g.transform);
        g.Add<Effect>();
        return g;
    }

    /// <summary>The archer shoots arrows on "attack" (rapid fire has its own animation) and strikes close by on "nearAttack".</summary>
    static GameObject HeroArcher()
    {
        GameObject g = Hero("heroArcher", TypeHero.heroArcher, out _, ("attack", 0.6f, new[] { (0.35f, "attack") }),
            ("attackUp", 0.6f, new[] { (0.35f, "attack") }), ("attackFast", 0.3f, new[] { (0.15f, "attack") }),
            ("attackNear1", 0.5f, new[] { (0.3f, "nearAttack") }), ("attackNear2", 0.5f, new[] { (0.3f, "nearAttack") }));
        g.Add<HeroArcher_Attack>("listCanAttack", WalkFly, "layerOpp", (LayerMask)(1 << EnemyLayer), "stateAttack", "attack", "stateFastAttack", "attackFast",
            "stateAttackUp", "attackUp", "stateNearAttacks", new[] { "attackNear1", "attackNear2" }, "stateIdle", "idle", "eventAttack", "attack",
            "eventNearAttack", "nearAttack", "arrowSource", Resources.Load<GameObject>("Towers/Arrow"), "arrowFastSource", Resources.Load<GameObject>("Towers/ArrowFire"),
            "posFire", Build.Obj("PosFire", g.transform, 0.3f, 0.6f).transform, "posFireUp", Build.Obj("PosFireUp", g.transform, 0, 1).transform);
        g.Add<Army_Movement>("stateIdle", "idle", "stateRun", "run", "speedMove", 2f);
        g.Add<HeroArcher_Control>();
        g.Add<Hero_Sub>();
        var heal = g.Add<HeroArcher_SkillHeal>("effSkill", SkillEffect(g, "EffSkill1"), "layerHeal", (LayerMask)(1 << HeroLayer | 1 << SoldierLayer));
        var fast = g.Add<HeroArcher_SkillFastAttack>("effSkill", SkillEffect(g, "EffSkill2"));
        Build.Set(g.GetComponent<Hero_Data>(), "skillHero", new SkillHero { hero_Skill1 = heal, hero_Skill2 = fast });
        return g;
    }

    /// <summary>The wizard casts fire balls on "attack", teleports far (striking on arrival), and casts its skills where tapped.</summary>
    static GameObject HeroWizart()
    {
        LayerMask enemies = 1 << EnemyLayer;
        GameObject g = Hero("heroWizart", TypeHero.heroWizart, out _, ("attack", 0.8f, new[] { (0.5f, "attack") }), ("teleStart", 0.3f, null),
            ("teleEnd", 0.3f, null), ("teleEndAttack", 0.4f, new[] { (0.2f, "attack") }), ("skill1", 1f, new[] { (0.5f, "skill") }), ("skill2", 0.8f, null));
        g.Add<HeroWizart_Attack>("listCanAttack", WalkFly, "layerOpp", enemies, "stateAttack", "attack", "stateIdle", "idle", "eventAttack", "attack",
            "weaponSource", Resources.Load<GameObject>("Hero/FireBall"), "positionAttack", Build.Obj("PosAttack", g.transform, 0.3f, 0.7f).transform);
        g.Add<HeroWizart_Movement>("stateIdle", "idle", "stateRun", "run", "speedMove", 2f, "stateTeleStart", "teleStart", "stateTeleEnd", "teleEnd",
            "stateTeleEndAttack", "teleEndAttack", "eventAttack", "attack", "layerOpponent", enemies);
        g.Add<HeroWizart_Control>();
        g.Add<Hero_Sub>();
        var skill1 = g.Add<HeroWizart_Skill1>("effSkill", SkillEffect(g, "EffSkill1"), "stateSkill", "skill1", "eventSkill", "skill", "layerOpponent", enemies);
        var skill2 = g.Add<HeroWizart_Skill2>("effSkill", SkillEffect(g, "EffSkill2"), "stateSkill", "skill2", "layerOpponent", enemies,
            "lightningSource", Resources.Load<GameObject>("Hero/Lightning"));
        Build.Set(g.GetComponent<Hero_Data>(), "skillHero", new SkillHero { hero_Skill1 = skill1, hero_Skill2 = skill2 });
        return g;
    }

    /// <summary>For `show`: the hero with its place and HP, or the reborn countdown, and each skill's countdown.</summary>
    internal static string HeroLine()
    {
        HeroUI_Instantiate ui = Object.FindObjectsOfType<HeroUI_Instantiate>().FirstOrDefault();
        if (ui == null || !ui.hero) return "";
        IHero hero = ui.hero.GetComponent<IHero>();
        string line = "hero " + ui.hero.name.Replace("(Clone)", "");
        Renderer mask = ui.GetComponent<HeroUI_RebornHero>().Get<Renderer>("maskReborn");
        line += hero.isLife() ? " " + Place(ui.hero.transform) + " HP " + Hp(hero) : mask.enabled ? " dead, reborn in " + Seconds(Fill(mask) * hero.heroData.timeReborn) : " dead";
        foreach (AdditionSkillHero skill in ui.Get<AdditionSkillHero[]>("additionSkillHeros"))
        {
            var reload = skill.GetComponent<HeroUI_ReloadSkill>();
            float inUse = Fill(reload.Get<Renderer>("renderCountTimeSkill")), reloaded = Fill(reload.Get<Renderer>("renderCountTimeReload"));
            line += ", " + skill.name + (reload.isHasSkill ? " ready" : !hero.isLife() ? " off"
                : " ready in " + Seconds(inUse > 0 ? inUse * skill.timeSkill + skill.timeReload : (1 - reloaded) * skill.timeReload));
        }
        return line + "\n";
    }
    static string Seconds(float s)
    {
        return s.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s";
    }

    /// <summary>A serialized field's value, as the scene file holds it.</summary>
    static T Get<T>(this object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>The fill a countdown ring's material shows ("_Fillpercentage").</summary>
    static float Fill(Renderer r)
    {
        // Reads the shader property from a private "values" map on this stub's Material, using
        // reflection. Unity's Material has no such field; there the value would come from
        // GetFloat("_Fillpercentage").
        var values = r.material.Get<Dictionary<string, object>>("values");
        return values.TryGetValue("_Fillpercentage", out object v) ? (float)v : 0;
    }
}
