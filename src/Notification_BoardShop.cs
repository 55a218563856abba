/*
 * Shop badge logic. The notice and item notice light up when the current gems reach the cost of at
 * least one item. The check is repeated on every gem change. The ads display is refreshed at start
 * and whenever a rewarded video loads; that subscription is removed on destroy.
 */
using UnityEngine;

public class Notification_BoardShop : MonoBehaviour {
    [SerializeField]
    GameObject noticeObj;
    [SerializeField]
    GameObject noticeItemObj;
    [SerializeField]
    ShowItemAds showItemAds;
    void Start() {
        CheckNotice(StaticData.Gems);
        // Subscribing also fires CheckNotice immediately, so the check runs twice during Start.
        MenuManager.AddEventOnChangeGems(CheckNotice);
        CheckAds();
        WatchAds.AddEventOnLoadedVideoBasedReward(CheckAds);
    }

    void OnDestroy() {
        WatchAds.RemoveEventOnLoadedVideoBasedReward(CheckAds);
    }

    void CheckAds() {
        showItemAds.CheckAds();
    }

    public void CheckNotice(int gems) {
        bool check = false;
        int count = System.Enum.GetValues(typeof(TypeItem)).Length;
        for(int i = 0; i < count; i++) {
            TypeItem typeItem = (TypeItem)i;
            // Loads the item asset named "Item" plus the enum name on every check. Enum values are
            // assumed to run from 0 to count-1.
            int costItem = Resources.Load<ItemData>("Item" + typeItem.ToString()).cost;
            check = check || gems >= costItem;
        }
        noticeObj.SetActive(check);
        noticeItemObj.SetActive(check);
    }
}
