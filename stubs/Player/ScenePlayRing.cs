// Stand-in for the GamePlay scene's upgrade ring and the prefab files it uses: the ring's items on the UI layer
// (one upgrade item per stacked tower, the two branch items, sell and move soldiers) with their clicks wired to
// CircleUpgradeTower_HandleTower, the ShowInfo panels that each TowerUpgradeInGame names, and StaticObj with the
// move markers of the hero, the soldiers and the girl defender. Art is blank.
using System.Collections.Generic;
using showInfo;
using UnityEngine;
using UnityEngine.Events;
using upgradeTowerInGame;

static partial class ScenePlay
{
    static void RegisterRing()
    {
        EngineLoop.RegisterPrefab("GamePlay/ShowInfoTower", () => ShowInfo<ShowInfoTowerUpgrade>("ShowInfoTower"));
        EngineLoop.RegisterPrefab("GamePlay/ShowInfoTowerSoldier", () => ShowInfo<ShowInfoTowerSoldierUpgrade>("ShowInfoTowerSoldier"));
    }

    /// <summary>
    /// The ring: its items sit around the land it opens on, the upgrade items of the stacked towers above, the
    /// branch items over the chosen tower's item, sell below and move soldiers at the right. Its box is what
    /// CircleUpgradeTower_AnchorScreen brings into view.
    /// </summary>
    static CircleUpgradeTower_Setup Ring()
    {
        GameObject ring = Build.Obj("CircleUpgradeTower");
        ring.Add<BoxCollider2D>("size", new Vector2(4.6f, 4.8f), "offset", new Vector2(0, 0.5f));
        ring.Add<CircleUpgradeTower_Sub>();
        ring.Add<CircleUpgradeTower_Control>();
        var setup = ring.Add<CircleUpgradeTower_Setup>();
        ring.Add<CircleUpgradeTower_Handle>();
        ring.Add<CircleUpgradeTower_AnchorScreen>();
        var handle = ring.Add<CircleUpgradeTower_HandleTower>();
        GameObject info = Build.Obj("ShowInfoSell", ring.transform, 0, -2.2f).Off();
        var items = new List<ItemUpgradeTower>();

        var towers = new GameObject[StaticSetup.maxCountCombineTower];
        for (int i = 0; i < towers.Length; i++)
        {
            ItemUpgradeTowerNormal item = Item<ItemUpgradeTowerNormal>("UpgradeTower" + (i + 1), ring.transform, i == 0 ? -1.1f : 1.1f, 1.1f,
                Click(handle, "UpgradeNormal", i), Click(handle, "ShowInfoTower", i), Click(handle, "OffInfoTower", i));
            Build.Set(item, "levelObjs", Pips(item.transform, 3), "spriteRenderer", Build.Art(item.transform, "Icon"),
                "textCostUpgrade", Build.Text(item.transform, "Cost", "", 0, -0.5f), "onExtraUpgrade", Click(handle, "ShowExtraUpgrade", i));
            towers[i] = item.gameObject;
            items.Add(item);
        }

        GameObject extra = Build.Obj("ExtraUpgrade", ring.transform);
        var extras = new ItemUpgradeTowerExtra[2];
        for (int i = 0; i < 2; i++)
        {
            int level = 4 + i;
            extras[i] = Item<ItemUpgradeTowerExtra>("Extra" + level, extra.transform, i == 0 ? -0.7f : 0.7f, 1.2f,
                Click(handle, "UpgradeExtra", level), Click(handle, "ShowInfoExtra", level), Click(handle, "OffInfoExtra", null));
            Build.Set(extras[i], "levelUpgrade", level, "spriteRenderer", Build.Art(extras[i].transform, "Icon"),
                "textCostUpgrade", Build.Text(extras[i].transform, "Cost", "", 0, -0.5f), "boardCost", Build.Art(extras[i].transform, "BoardCost").gameObject,
                "levelObjs", Pips(extras[i].transform, 2));
            items.Add(extras[i]);
        }
        extra.Off();

        ItemSellTower sell = Item<ItemSellTower>("Sell", ring.transform, 0, -1.3f, Click(handle, "SellTower", null), Click(handle, "ConfirmSell", null),
            Click(info, "SetActive", false));
        Build.Set(sell, "textCost", Build.Text(sell.transform, "Cost", "", 0, -0.5f));
        ItemMoveSoldier move = Item<ItemMoveSoldier>("MoveSoldier", ring.transform, 1.4f, -0.5f, Click(handle, "MoveSoldier", null), null, new UnityEvent());
        items.Add(sell);
        items.Add(move);

        Build.Set(handle, "showInfoSell", info.Add<ShowInfoSell>("textDescription", Build.Text(info.transform, "Text")),
            "extraUpradeObj", extra, "itemsUpgradeTowerExtra", extras, "towersUpgradeObj", System.Array.ConvertAll(towers, t => t.transform));
        Build.Set(setup, "allItemUpgrade", items.ConvertAll(item => item.gameObject).ToArray(), "itemMoveSoldier", move.gameObject, "towers", towers, "itemSellTower", sell,
            "itemUpgradeTowers", items.ToArray());
        return setup;
    }

    /// <summary>One ring item on the UI layer with its clicks; a two-tap item's first tap shows its confirm mark.</summary>
    static T Item<T>(string name, Transform parent, float x, float y, UnityEvent onAction, UnityEvent onConfirm, UnityEvent onReset)
        where T : ItemUpgradeTower
    {
        GameObject g = Build.Obj(name, parent, x, y);
        g.layer = UI;
        g.Add<BoxCollider2D>("size", new Vector2(0.9f, 0.9f));
        T item = g.Add<T>("onAction", onAction, "lockObj", Build.Art(g.transform, "Lock").gameObject, "onReset", onReset);
        if (item is ItemUpgradeTower_Confirm)
            Build.Set(item, "confirmObj", Build.Art(g.transform, "Confirm").gameObject, "onConfirm", onConfirm);
        return item;
    }

    static UnityEvent Click(Object target, string method, object argument)
    {
        var click = new UnityEvent();
        click.AddPersistentListener(target, method, argument);
        return click;
    }

    /// <summary>The level marks of an item.</summary>
    static GameObject[] Pips(Transform parent, int count)
    {
        var pips = new GameObject[count];
        for (int i = 0; i < count; i++) pips[i] = Build.Art(parent, "Level" + (i + 1)).gameObject;
        return pips;
    }

    /// <summary>The panel with the next level's figures, kept beside the ring by FollowObj.</summary>
    static GameObject ShowInfo<T>(string name) where T : ShowInfoTowerUpgrade
    {
        GameObject g = Build.Obj(name);
        g.Add<FollowObj>("spriteRenderer", Build.Obj("Board", g.transform).Add<SpriteRenderer>("size", new Vector2(3, 2)), "anchor", Anchor.right);
        T panel = g.Add<T>("textTitle", Build.Text(g.transform, "Title", "", 0, 0.7f), "textDescription", Build.Text(g.transform, "Description", "", 0, 0.3f),
            "textDamage", Build.Text(g.transform, "Damage", "", 0, -0.1f), "textSpeedAtk", Build.Text(g.transform, "SpeedAtk", "", 0, -0.5f));
        if (panel is ShowInfoTowerSoldierUpgrade) Build.Set(panel, "textHp", Build.Text(g.transform, "Hp", "", 0, -0.9f));
        return g;
    }

    /// <summary>
    /// StaticObj's move markers, hidden until dragged out: the hero's (0), the soldiers' (1) and the girl
    /// defender's (2). A marker's collider on the UI layer is what GetObject finds under the release.
    /// </summary>
    static void Markers()
    {
        GameObject hero = Marker("MoveHeroObj");
        hero.Add<MoveHeroObj>("line", Build.Art(hero.transform, "Line"));
        GameObject soldier = Marker("MoveSoldierObj");
        soldier.Add<MoveSoldierObj>();
        GameObject girl = Marker("MoveGirlDefenseObj");
        girl.Add<MoveGirlDefenseObj>("line", Build.Art(girl.transform, "Line"));
        Build.Obj("StaticObj").Add<StaticObj>("listObj", new List<GameObject> { hero, soldier, girl });
    }

    static GameObject Marker(string name)
    {
        GameObject g = Build.Obj(name);
        g.layer = UI;
        g.Add<CircleCollider2D>("radius", 0.3f);
        Build.Art(g.transform, "Flag");
        return g.Off();
    }
}
