/*
 * In-game upgrade entry with normal and two extra icons plus an info object.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data Tower/TowerUpgradeInGame")]
public class TowerUpgradeInGame : ScriptableObject {
    public Sprite iconNormal;
    public Sprite iconExtra1;
    public Sprite iconExtra2;
    public GameObject showInfObj;
}
