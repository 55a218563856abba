// Stand-in for the GameMenu scene's tutorial part: Tutorial_Menu with its talk bubble and hand, seen by the board
// camera, and the colliders it turns off and on (the map nodes and the HUD's buttons).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class SceneMenu
{
    /// <summary>On the first return after map 1 is won, the girl talks and the hand points at map 2's node.</summary>
    static void TutorialMenu(UIMenu uiMenu, Transform maps, GameObject boardSelectMap, GameObject[] buttons)
    {
        GameObject g = Build.Obj("Tutorial_Menu", null, 200, 0);
        var listObjectActive = new List<GameObject>(Enumerable.Range(0, maps.childCount).Select(i => maps.GetChild(i).gameObject).Concat(buttons));
        g.Add<Tutorial_Menu>("girlTalk", ScenePlay.Talk("GirlTalk", g.transform), "hand", ScenePlay.Hand(g.transform), "uIMenu", uiMenu,
            "targetMap2", maps.GetChild(1).gameObject, "boardSelectMap", boardSelectMap, "listObjectActive", listObjectActive);
    }
}
