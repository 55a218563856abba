/*
 * Runs the shop board: tab switching, gem purchases and item purchases. A gem pack comes from an
 * in-app purchase when it has a product id, and from a rewarded video when it does not. Items are
 * paid for with gems.
 */
using TMPro;
using UIButton;
using UnityEngine;

public class BoardShop : MonoBehaviour
{
    [SerializeField] private GameObject[] allTabShop;
    [SerializeField] private ButtonAvatar[] buttonTabShops;

    [SerializeField] private Transform end;

    [SerializeField] Sprite icon;

    private void Start()
    {
        tabShop = 0;
    }

    public int tabShop
    {
        set
        {
            // Shows only the tab at the given index and gives its button sprite 1, the others 0.
            // buttonTabShops must be at least as long as allTabShop.
            for (int i = 0; i < allTabShop.Length; i++)
            {
                allTabShop[i].SetActive(i == value ? true : false);
                buttonTabShops[i].SetSprite(i == value ? 1 : 0);
            }
        }
    }

    public void BuyGems(ItemGemsShop itemGemsShop)
    {
        if (itemGemsShop.id != null)
        {
            MenuManager.BuyProduct(itemGemsShop.id, (id) =>
            {
                // Gems are granted only when the purchase callback reports the same product id
                // that was requested.
                if (id == itemGemsShop.id)
                {
                    BE.BonusEffect.ShowStatic(itemGemsShop.Center, end, icon);

                    AudioManager.PlaySoundStatic("BoardShop_BuyGems");

                    MenuManager.Gems += itemGemsShop.Bonus;
                }
            });
        }
        else
        {
            WatchAds.WatchRewardVideo(() => {
                BE.BonusEffect.ShowStatic(itemGemsShop.Center, end, icon);
                MenuManager.Gems += itemGemsShop.Bonus;
            });
        }
    }

    public void BuyItems(ItemItemsShop itemItemsShop)
    {
        // Without enough gems nothing is deducted; only the failure sound plays.
        if (MenuManager.Gems >= itemItemsShop.cost)
        {
            MenuManager.Gems -= itemItemsShop.cost;

            itemItemsShop.ownItem++;

            AudioManager.PlaySoundStatic("BoardShop_BuyItem");
        }
        else
        {
            AudioManager.PlaySoundStatic("BoardShop_BuyItemFail");
        }
    }

}
