/*
 * Shows the hero notice if any unlocked hero still has unspent skill points.
 */
using UnityEngine;

public class Notification_BoardHero : MonoBehaviour {
    [SerializeField]
    GameObject noticeObj;

    void Start() {
        CheckNotice();
    }

    public void CheckNotice() {
        // Assumes the hero enum values run from 0 to count-1, because each index is cast back to
        // the enum. The loop stops at the first match.
        int count = System.Enum.GetValues(typeof(hero.TypeHero)).Length;
        bool check = false;
        for (int i = 0; i < count; i++) {
            check = StaticData.GetPointUpgradeSkillHero((hero.TypeHero)i) > 0 && StaticData.IsUnlockHero((hero.TypeHero)i);
            if (check) {
                break;
            }
        }
        noticeObj.SetActive(check);
    }
}
