// Stand-in for the GamePlay scene's item parts and the prefab files they use: the item bar (ItemManager) with its
// toggle (GetItemManager), a slot per TypeItem and the girl defender's slot, the hell fire slot with its object, the
// IncreaseHealthy button, and the prefabs: ItemBomb, ItemFreeze, ItemMeteor (ItemData.source), the meteor and the
// girl defender on a Spine skeleton. Art is blank; each slot's count is a text that `show` lists.
using System.Collections.Generic;
using System.Reflection;
using soldier;
using Spine.Unity;
using TMPro;
using UnityEngine;

static partial class ScenePlay
{
    static void RegisterItems()
    {
        EngineLoop.RegisterPrefab("Items/ItemBomb", ItemBomb);
        EngineLoop.RegisterPrefab("Items/ItemFreeze", () => Item<ItemFreeze>(Build.Obj("ItemFreeze"), 2, "layerOpp", (LayerMask)(1 << EnemyLayer)));
        EngineLoop.RegisterPrefab("Items/ItemMeteor", () => Item<ItemMeteor>(Build.Obj("ItemMeteor"), 1, "meteorSource", Resources.Load<GameObject>("Items/Meteor")));
        EngineLoop.RegisterPrefab("Items/Meteor", () =>
        {
            GameObject g = Build.Obj("Meteor");
            Build.Art(g.transform);
            return g.Add<Meteor>("damage", 40f, "layerOpponent", (LayerMask)(1 << EnemyLayer), "ranger", 1f).gameObject;
        });
        EngineLoop.RegisterPrefab("Items/GirlDefense", GirlDefense);
    }

    /// <summary>The HUD's item parts, and GetObject's mask widened to the soldiers' layer so that a tap picks up the girl.</summary>
    static void Items(Transform hud)
    {
        GetObject getObject = Object.FindObjectsOfType<GetObject>()[0];
        var mask = (LayerMask)typeof(GetObject).GetField("layerMask", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(getObject);
        Build.Set(getObject, "layerMask", (LayerMask)(mask | 1 << SoldierLayer));

        // The bar: its toggle, the item slots it opens and closes, and the girl defender's slot.
        GameObject bar = Build.Obj("ItemBar", hud);
        bar.Add<ItemManager>();
        GameObject items = Build.Obj("Items", bar.transform);
        Build.Clips<Animator>(items, Build.Clip("Open:False", 0.3f), Build.Clip("Open:True", 0.3f));
        var getItem = items.AddComponent<GetItemManager>();
        var toggle = Build.Button("ShowItems", bar.transform, 7.6f, -4, getItem, "SwapOpenItem", null, "Items");
        toggle.gameObject.layer = UI;
        Build.Set(getItem, "buttonShowItem", toggle);
        for (int i = 0; i < 3; i++)
        {
            var type = (TypeItem)i;
            GameObject g = Slot(type.ToString(), items.transform, 3.1f + 1.5f * i);
            g.Add<AdditionItemManager>("itemData", Resources.Load<ItemData>("Item" + type), "selected", Build.Art(g.transform, "Selected").gameObject.Off(),
                "icon", Build.Art(g.transform, "Icon"), "countText", Build.Text(g.transform, "Count", "", 0, -0.6f));
        }
        GameObject girl = Slot("GirlDefense", bar.transform, 1.6f);
        girl.Add<AdditionItemGirlDefenseManager>("selectedObj", Build.Art(girl.transform, "Selected").gameObject.Off(),
            "itemSource", Resources.Load<GameObject>("Items/GirlDefense"), "countText", Build.Text(girl.transform, "Count", "", 0, -0.6f),
            "load", Build.Art(girl.transform, "Load"), "icon", Build.Art(girl.transform, "Icon"));

        // Hell fire: locked before map 4; one object dragged out onto a land.
        GameObject fire = Slot("HellFire", hud, 0.1f);
        GameObject fireObj = Build.Obj("HellFireObj", hud).Off();
        Build.Art(fireObj.transform);
        fireObj.Add<HellFireObj>();
        fire.Add<AdditionHellFireManager>("hellFireObj", fireObj, "selectedObj", Build.Art(fire.transform, "Selected").gameObject.Off(),
            "lockObj", Build.Text(fire.transform, "Lock", "from map 4").gameObject, "iconRenderer", Build.Art(fire.transform, "Icon"),
            "renderCountTimeHellFire", Build.Art(fire.transform, "CountTimeHellFire"), "renderCountTimeReload", Build.Art(fire.transform, "CountTimeReload"));

        // A life for a rewarded video: the button shows while lives are below the maximum and a video is loaded.
        GameObject increase = Build.Obj("IncreaseHealthy", hud, -7.5f, 3.2f);
        var increaseHealthy = increase.AddComponent<IncreaseHealthy>();
        GameObject button = Build.Button("GetHealthy", increase.transform, 0, 0, increaseHealthy, "OnClickButtonGetHealthy", null, "+1 life").gameObject;
        button.layer = UI;
        Build.Set(increaseHealthy, "buttonGetHealthy", button.Off());
    }

    /// <summary>A HUD slot on the UI layer at the bottom, right of the tower slots.</summary>
    static GameObject Slot(string name, Transform parent, float x)
    {
        GameObject g = Build.Obj(name, parent, x, -4);
        g.layer = UI;
        g.Add<BoxCollider2D>("size", new Vector2(1.4f, 1.4f));
        return g;
    }

    /// <summary>An item dragged from its slot, with its range (in world units) shown while it is held.</summary>
    static GameObject Item<T>(GameObject g, float ranger, params object[] fields) where T : AdditionItem
    {
        g.Add<T>(fields);
        Build.Set(g.GetComponent<T>(), "rangerObj", Build.Art(g.transform, "Ranger"), "ranger", ranger);
        Build.Art(g.transform);
        return g;
    }

    /// <summary>The bomb's first clip idles while it is held; Action plays "Clip", whose event is Explosion.</summary>
    static GameObject ItemBomb()
    {
        GameObject g = Build.Obj("ItemBomb");
        Build.Clips<Animation>(g, Build.Clip("Idle", 1), Build.Clip("Clip", 0.5f, (0.5f, "Explosion")));
        return Item<ItemBomb>(g, 1.5f, "layerOpp", (LayerMask)(1 << EnemyLayer));
    }

    /// <summary>
    /// The girl defender: a soldier on the soldiers' layer, with her data, her life time, the drop (AdditionSoldierGirlDefense)
    /// and the move (AdditionMoveSoldierGirlDefense, with StaticObj's marker 2). She hits on the Spine event "hit".
    /// </summary>
    static GameObject GirlDefense()
    {
        GameObject g = SoldierUnit("GirlDefense", new[] { "girl" }, u =>
        {
            u.Add<Soldier_Data>("data", new ArmyData[] { Resources.Load<SoldierData>("SoldierGirlDefense") });
            u.Add<SoldierGirlDefense_Attack>("listCanAttack", Walk, "layerOpp", (LayerMask)(1 << EnemyLayer), "stateAttack", "attack", "stateIdle", "idle", "eventAttack", "hit");
        }, ("apear", 0.5f));
        GameObject life = Build.Obj("Life", g.transform, 0, 1.1f);
        Build.Art(life.transform);
        g.Add<Character_Receive>();
        Died(g);
        var lifeTime = g.Add<SoldierGirlDefense_Life>("lifeObj", life);
        g.Add<AdditionSoldierGirlDefense>("stateApear", "apear", "stateIdle", "idle", "soldierGirlDefense_Life", lifeTime);
        g.Add<AdditionMoveSoldierGirlDefense>();
        return g;
    }
}
