/*
 * Item definition asset. The owned count does not live in the asset; it is read from and written
 * to StaticData under the item's type. The description is localized by type.
 */
using UnityEngine;
using language;

[CreateAssetMenu(menuName = "Item/Data Item")]
public class ItemData : ScriptableObject {
    public TypeItem typeItem;
    public Sprite icon;
    public Sprite iconInGame;
    public GameObject source;
    public int cost;
    public string itemName;

    public int ownItem {
        set {
            // Persists per item type, so every asset sharing a typeItem sees the same count.
            StaticData.SetOwnItem(typeItem, value);
        }
        get {
            return StaticData.GetOwnItem(typeItem);
        }
    }

    public string describe {
        get {
            // Looks up the key "describeItem-" followed by the enum name, e.g. describeItem-X for
            // type X.
            return LanguageManager.GetText("describeItem-" + typeItem);
        }
    }
}
