/*
 * Shows one buyable item from an ItemData asset: icon, name, cost and owned count. Whenever the
 * gem total changes, it greys the buy icon if the cost cannot be afforded. It also opens a notice
 * with the item's description.
 */
using TMPro;
using UnityEngine;

public class ItemItemsShop : MonoBehaviour
{
    [Header("Source:")]
    [SerializeField] private ItemData itemData;
    [Header("Objects:")]
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro titleText;
    [SerializeField] private TextMeshPro costText;
    [SerializeField] private TextMeshPro ownText;

    [SerializeField] private Renderer iconButtonBuy;

    [SerializeField] private BoardNotice boardShowInfoItem;

    void Start()
    {
        MenuManager.AddEventOnChangeGems(SetState);

        Setup();
    }

    void Setup()
    {
        icon.sprite = itemData.icon;
        titleText.text = itemData.itemName;

        cost = itemData.cost;
        ownItem = itemData.ownItem;
    }

    public int ownItem
    {
        get { return itemData.ownItem; }
        set {
            // Writing ownItem updates both the label and the ItemData asset, so BoardShop's
            // ownItem++ changes the asset's count.
            ownText.text = language.LanguageManager.GetText("own") + "\n<size=7>" + value + "</size>";
            itemData.ownItem = value; 
        }
    }

    public int cost
    {
        get { return itemData.cost; }
        set {
            // The setter only updates the label; the cost value itself always comes from itemData.
            costText.text = value.ToString();
        }
    }

    void SetState(int gems)
    {
        iconButtonBuy.material.SetFloat("_EffectAmount", gems >= cost ? 0 : 1);
    }

    public void ShowInfo()
    {
        boardShowInfoItem.ShowInfo(itemData.describe);
    }
}
