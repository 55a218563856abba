/*
 * Draws a next-wave button's state. It sets the icon by move type and swaps between the icon and
 * the selected highlight with its bonus. It starts unselected.
 */
using TMPro;
using UnityEngine;

namespace buttonNextWave
{
    public class NextWave_Display : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer icon;

        [SerializeField]
        private GameObject selectedObj;
        [SerializeField]
        private GameObject bonus;

        [SerializeField]
        private GameObject iconObj;

        [SerializeField]
        private Sprite[] sprites;

        [SerializeField]
        private TextMeshPro bonusText;

        private void Start()
        {
            OnSelected(false);
        }

        public void SetType(TypeCharacterMove typeObjectMove)
        {
            // The enum value is used directly as an array index, so sprites needs one entry per
            // TypeCharacterMove value, in enum order.
            icon.sprite = sprites[(int) typeObjectMove];
        }

        public void OnSelected(bool onSelected)
        {
            selectedObj.SetActive(onSelected);
            bonus.SetActive(onSelected);
            // The icon and the selected or bonus objects are always shown opposite to each other.
            iconObj.SetActive(!onSelected);
        }

        public void SetBonusDisplay(int bonus)
        {
            // A bonus of zero or less clears the text.
            bonusText.text = bonus > 0 ? bonus.ToString() : null;
        }
    }
}
