/*
 * Shows one enemy type's icon and its count prefixed with x, so a count of 12 reads x12.
 */
using TMPro;
using UnityEngine;

namespace showInfoWave
{
    public class ItemInfoEnemy : MonoBehaviour {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private TextMeshPro countText;

        public void Setup(int count , Sprite iconSpr){
            icon.sprite = iconSpr;
            countText.text = "x" + count;
        }
    }
}
