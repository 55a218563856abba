/*
 * Map asset whose localized name and description come from keys built from its serialized map
 * number.
 */
using UnityEngine;
using language;

[CreateAssetMenu(menuName = "Map/MapDatabase")]
public class MapDatabase : ScriptableObject {
    [SerializeField]
    private int map;

    public Sprite mapPreview;
    public string nameMap {
        get {
            // For map 3 the key is "nameMap3"; description uses "describeMap3".
            return LanguageManager.GetText("nameMap" + this.map);
        }
    }
    public string description {
        get {
            return LanguageManager.GetText("describeMap" + this.map);
        }
    }
}
