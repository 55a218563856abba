// Stand-in for the GameMenu scene file, its part with the heroes board (and the confirm board it asks through) and
// the tower-upgrade board, seen by the board camera. Art is blank.
using boardHero;
using TMPro;
using UIButton;
using UnityEngine;
using upgradeTower;

static partial class SceneMenu
{
    /// <summary>Fills the heroes and the tower boards; the tower button's click also fills its board, as the scene wires it.</summary>
    static void HeroAndTowerBoards(Board boardHero, Board boardTower, ShowAvatarHero avatar, ButtonAvatar towerButton, Menu_BoardManager boards)
    {
        HeroBoard(boardHero, avatar);
        Clicks(towerButton, boards, "OpenBoardTower", null, TowerBoard(boardTower), "Setup", null);
    }

    /// <summary>A collider over the whole view, in front of the board, so that a press on a popup reaches nothing behind it.</summary>
    static GameObject Cover(GameObject g)
    {
        g.transform.localPosition += new Vector3(0, 0, -1);
        g.Add<BoxCollider2D>("size", new Vector2(18, 10));
        return g;
    }

    /// <summary>The hero list on the left, the shown hero in the middle, its three skills on the right.</summary>
    static void HeroBoard(Board board, ShowAvatarHero avatar)
    {
        GameObject b = board.gameObject;
        b.Add<BoardHero_Control>();
        var setup = b.Add<BoardHero_Setup>();
        var show = b.Add<BoardHero_ShowHero>();
        var items = new HeroItem[2];
        for (int i = 0; i < items.Length; i++)
        {
            GameObject g = Build.Obj("Hero" + (i + 1), b.transform, -7.5f, 3 - 2 * i);
            items[i] = g.Add<HeroItem>("icon", Build.Art(g.transform, "Icon"), "selectedObj", Build.Art(g.transform, "Selected").gameObject);
            Build.Button(g, show, "ShowHero", items[i]);
        }
        Build.Set(setup, "heroItems", items);

        GameObject select = Build.Button("Select", b.transform, -4, -1, show, "UseHero", null, "Select").gameObject;
        GameObject unlock = Build.Button("Unlock", b.transform, -4, -2.5f, show, "UnlockHero", null, "Unlock").gameObject;
        Build.Set(show, "heroItemInit", items[0], "textLevel", Build.Text(b.transform, "Level", "", -2.5f, 4), "textExpCurrent", Build.Text(b.transform, "Exp", "", -2.5f, 3.5f),
            "expBar", Build.Art(b.transform, "ExpBar").gameObject, "textNameHero", Build.Text(b.transform, "Name", "", -4.5f, 4), "iconPreview", Build.Art(b.transform, "Preview"),
            "buttonSelect", select, "textSelected", Build.Text(b.transform, "Selected", "In use", -4, -1).gameObject, "buttonUnlockHero", unlock,
            "textCostHero", Build.Text(unlock.transform, "Cost", "", 0, -0.5f), "showAvatarHero", avatar);

        // A skill's icon shows its popup; its row lights one child per level, 1 to 12.
        string[] skills = { "Intrinsic", "Skill1", "Skill2" };
        var displays = new Transform[3];
        var icons = new SpriteRenderer[3];
        var names = new TextMeshPro[3];
        var upgrades = new ButtonAvatar[3];
        for (int i = 0; i < 3; i++)
        {
            float y = 2 - 2 * i;
            ButtonAvatar info = i == 0 ? Build.Button(skills[i], b.transform, -0.5f, y, show, "ShowInfoIntrinsic") : Build.Button(skills[i], b.transform, -0.5f, y, show, "ShowInfoSkill", i);
            icons[i] = Build.Art(info.transform, "Icon");
            names[i] = Build.Text(b.transform, "Name" + skills[i], "", 2.5f, y + 0.6f);
            displays[i] = Build.Obj("Level" + skills[i], b.transform, 0.5f, y).transform;
            for (int k = 1; k <= 12; k++) Build.Text(displays[i], k.ToString(), k.ToString(), 0.4f * k, 0);
            upgrades[i] = Build.Button("Upgrade" + skills[i], b.transform, 6.5f, y, show, "UpgradeSkill", i, "+");
        }
        Build.Set(show, "skillDisplays", displays, "iconHero", icons[0], "iconSkill1", icons[1], "iconSkill2", icons[2], "textNameIntrinsic", names[0],
            "textNameSkill1", names[1], "textNameSkill2", names[2], "buttonUpgradeIntrinsic", upgrades[0], "buttonUpgradeSkill1", upgrades[1],
            "buttonUpgradeSkill2", upgrades[2], "textCountPointUpgrade", Build.Text(b.transform, "Points", "", 2.5f, -3.8f));
        Build.Button("ResetSkill", b.transform, 5, -3.8f, show, "ResetSkill", null, "Reset");

        // The popups sit in front of the board; a press anywhere closes them.
        GameObject pi = Cover(Build.Obj("PopupIntrinsic", b.transform).Off());
        Build.Set(show, "popupShowInfo_Intrinsic", pi.Add<PopupShowInfo_Intrinsic>("textTitle", Build.Text(pi.transform, "Title", "", 0, 2),
            "textDescribe", Build.Text(pi.transform, "Describe", "", 0, 1), "textDescribeIntrinsic1", Build.Text(pi.transform, "Intrinsic1", "", 0, 0),
            "textDescribeIntrinsic2", Build.Text(pi.transform, "Intrinsic2", "", 0, -1), "textDescribeIntrinsic3", Build.Text(pi.transform, "Intrinsic3", "", 0, -2),
            "iconIntrinsic1", Build.Art(pi.transform, "Icon1"), "iconIntrinsic2", Build.Art(pi.transform, "Icon2"), "iconIntrinsic3", Build.Art(pi.transform, "Icon3")));
        GameObject ps = Cover(Build.Obj("PopupSkill", b.transform).Off());
        Build.Set(show, "popupShowInfo_Skill", ps.Add<PopupShowInfo_Skill>("textTitle", Build.Text(ps.transform, "Title", "", 0, 2),
            "textDescribe", Build.Text(ps.transform, "Describe", "", 0, 1), "iconSkillRenderer", Build.Art(ps.transform, "Icon"),
            "arrowObj", Build.Art(ps.transform, "Arrow").gameObject, "posArrows", new[] { Build.Obj("Arrow1", ps.transform, -1, -1).transform, Build.Obj("Arrow2", ps.transform, 1, -1).transform }));
        // The question board comes last, so that its buttons lie over the board's.
        Build.Set(show, "boardConfirm", ConfirmBoard());
    }

    /// <summary>One row a tower (StaticData.allTowers' order) with its three levels, and the chosen level's panel on the right.</summary>
    static UpgradeTower_Manager TowerBoard(Board board)
    {
        GameObject b = board.gameObject;
        var manager = b.Add<UpgradeTower_Manager>();
        var rows = new UpgradeTower_Setup[4];
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject row = Build.Obj(StaticData.allTowers[i].ToString(), b.transform, -7, 3 - 2 * i);
            var levels = new UpgradeTower_Level_Setup[3];
            for (int k = 0; k < 3; k++)
            {
                GameObject g = Build.Obj("Level" + (k + 1), row.transform, 2 * k + 2, 0);
                GameObject star = Build.Art(g.transform, "Star").gameObject;
                levels[k] = g.Add<UpgradeTower_Level_Setup>("icon", Build.Art(g.transform, "Icon"), "iconConnect", Build.Art(g.transform, "IconConnect"),
                    "textCountStar", Build.Text(star.transform, "Count"), "starObj", star,
                    "states", new[] { Build.Art(g.transform, "Owned").gameObject, Build.Art(g.transform, "NotOwned").gameObject }, "connect", Build.Art(g.transform, "Connect").gameObject);
                Build.Button(g, manager, "SelectLevelTower", levels[k]);
            }
            rows[i] = row.Add<UpgradeTower_Setup>("icon", Build.Art(row.transform, "Icon"), "upgradeTower_Level_Setup", levels);
        }

        ButtonAvatar upgrade = Build.Button("Upgrade", b.transform, 4, -2, manager, "Upgrade");
        Build.Set(manager, "selected", Build.Art(b.transform, "Selected").gameObject, "icon", Build.Art(b.transform, "Icon"),
            "nameText", Build.Text(b.transform, "Name", "", 4, 2), "descriptionText", Build.Text(b.transform, "Description", "", 4, 1.5f),
            "textCountStar", Build.Text(b.transform, "Stars", "", 6, 4.3f), "textCountStarToUpgradeAll", Build.Text(b.transform, "StarsToUpgradeAll", "", 4, 0.5f),
            "textCountStarToUpgrade", Build.Text(b.transform, "StarsToUpgrade", "", 4, 0), "buttonUpgrade", upgrade.gameObject,
            "textOwnObj", Build.Text(b.transform, "Own", "Owned", 4, -2).gameObject, "buttonUpgradeIcon", Build.Art(upgrade.transform, "Icon"),
            "textUpgrade", Build.Text(upgrade.transform, "Label", "Upgrade"), "upgradeTower_Setups", rows, "upgradeTower_Level_Setup_Default", rows[0].upgradeTower_Level_Setup[0],
            "effectUpgradeSuccessSource", Build.Art(b.transform, "EffectUpgradeSuccess").gameObject.Off());
        Build.Button("ResetParam", b.transform, 7, -3.5f, manager, "ResetParam", null, "Reset");
        return manager;
    }
}
