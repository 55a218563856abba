/*
 * Shows one consumable item type from its ItemData as a draggable slot, with its icon and owned
 * amount. The count property reads and writes itemData.ownItem directly, so using an item lowers
 * the amount stored on that data object. CreateItem takes a pooled copy of the item's source
 * prefab. The count drops only when that copy's onAction fires.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AdditionItemManager : MonoBehaviour, IAdditionManager
{
    [SerializeField]
    ItemData itemData;
    [SerializeField]
    GameObject selected;
    [SerializeField]
    SpriteRenderer icon;
    [SerializeField]
    TextMeshPro countText;

    List<GameObject> listItem = new List<GameObject>();
    void Start()
    {
        // Start sets up from the Inspector-assigned data; Setup can be called again later to
        // switch the slot to another item.
        Setup(itemData);
        Reset();
    }

    public void Setup(ItemData itemData)
    {
        this.itemData = itemData;
        icon.sprite = itemData.iconInGame;
        // Writing count here is what first fills in the amount text and the grey or colored icon.
        count = itemData.ownItem;
    }

    int count {
        get {
            return itemData.ownItem;
        }
        set {
            countText.text = value.ToString();
            itemData.ownItem = value;
            // With no items left, the icon is greyed; any positive amount shows it in color.
            icon.material.SetFloat("_EffectAmount", value > 0 ? 0 : 1);
        }
    }

    public GameObject CreateItem()
    {
        GameObject obj = StaticFunc.PoolingObj(listItem, itemData.source);
        obj.SetActive(true);
        obj.GetComponent<AdditionItem>().ShowRanger(true);
        obj.GetComponent<AdditionItem>().onAction = () =>
        {
            count--;
        };
        return obj;
    }

    public void Select()
    {
        selected.SetActive(true);
    }

    public void Reset()
    {
        selected.SetActive(false);
    }

    public bool CanGet()
    {
        return count > 0;
    }

    public float zItemMove {
        get {
            return -1;
        }
    }

    public Camera cameraMoveObj {
        get {
            return CameraManager.GetCamera("ui");
        }
    }

    public int countTimes {
        get {
            return 1;
        }
    }
}
