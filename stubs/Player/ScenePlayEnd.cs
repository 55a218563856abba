// Stand-in for the GamePlay scene file's end of a match: the win board (its stars, rewards and ad bonus, shown
// by the ResetStar, ShowStar and ShowReward events of its Open clip) and the hero EXP board that its Continue
// and Replay buttons go through. Art is blank; each star carries a label so that `show` lists it.
using System.Linq;
using Spine.Unity;
using UnityEngine;

static partial class ScenePlay
{
    /// <summary>Builds both boards under boards and sets GamePlay_EndGame's fields; returns the win board.</summary>
    static Board EndBoards(Transform boards, GamePlay_EndGame endGame)
    {
        GameObject e = Build.Obj("BoardShowExpHero", boards).Off();
        GameObject bar = Build.Obj("ExpBar", e.transform, 0, -1);
        Build.Art(bar.transform);
        var exp = e.Add<BoardShowExpHero>("icon", Build.Art(e.transform, "Icon"), "nameText", Build.Text(e.transform, "Name", "", 0, 2),
            "levelText", Build.Text(e.transform, "Level", "", -2, 0), "expCurrentText", Build.Text(e.transform, "Exp", "", 0, -1), "expBar", bar);
        Build.Button("Continue", e.transform, 0, -3.5f, exp, "OnClickContinue", null, "Continue");

        GameObject w = Build.Obj("BoardWin", boards).Off();
        Build.Clips<Animation>(w, Build.Clip("Open", 0.3f, (0f, "ResetStar"), (0.3f, "ShowStar"), (0.3f, "ShowReward"), (0.3f, "OnOpen")),
            Build.Clip("Close", 0.3f, (0.3f, "Off")));
        Board board = w.Add<Board>();
        GameObject[] stars = new GameObject[3];
        SpriteRenderer[] starBG = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Build.Obj("Star" + (i + 1), w.transform, 2 * i - 2, 2);
            starBG[i] = Build.Art(slot.transform, "BG");
            stars[i] = Build.Obj("Star", slot.transform);
            Build.Text(stars[i].transform, "Label", "*");
        }
        SkeletonAnimation coffer = Build.Obj("Coffer", w.transform).Add<SkeletonAnimation>();
        coffer.DeclareAnimation("animation", 1f);
        GameObject notice = Build.Obj("BoardNotice", w.transform, 0, 3).Off();
        Build.Button("Close", notice.transform, 3, 0, notice, "SetActive", false, "Close");
        var win = w.Add<BoardWin>("stars", stars, "coffer", coffer, "iconItem", Build.Art(w.transform, "Item"), "iconItemVideo", Build.Art(w.transform, "ItemVideo"),
            "iconVideo", Build.Art(w.transform, "Video"), "textCountItem", Build.Text(w.transform, "CountItem", "", -2, 0),
            "textCountItemVideo", Build.Text(w.transform, "CountItemVideo", "", 2, -1.5f), "textCountGems", Build.Text(w.transform, "CountGems", "", 2, 0),
            "showInfoItem", notice.Add<BoardNotice>("describeText", Build.Text(notice.transform, "Describe")),
            "starRender", stars.Select(s => s.Add<SpriteRenderer>()).ToArray(), "starSpr", new[] { new Sprite(), new Sprite(), new Sprite() },
            "starBGRender", starBG, "starBGSpr", new[] { new Sprite(), new Sprite(), new Sprite() });
        Build.Button("Replay", w.transform, -3, -3.5f, exp, "Show", false, "Replay");
        Build.Button("Continue", w.transform, 3, -3.5f, exp, "Show", true, "Continue");
        Build.Button("GetBonusAds", w.transform, 4, -1.5f, win, "GetBonusAds", null, "Bonus");
        Build.Set(endGame, "boardWin", win, "boardShowExpHero", exp);
        return board;
    }
}
