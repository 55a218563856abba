using UnityEngine;
using UnityEngine.Events;

namespace UIButton
{
    /// <summary>
    /// Button drawn by one sprite renderer. A tap runs onClick; SetSprite shows one of its sprites.
    /// </summary>
    public class ButtonAvatar : MonoBehaviour, IButtonEvent
    {
        [SerializeField] private SpriteRenderer avatar;
        [SerializeField] private Sprite[] sprites;
        [SerializeField] private UnityEvent onClick = new UnityEvent();

        public void OnEvent(TypeEvent typeEvent)
        {
            // upOverStay rather than upOver, so a drag that scrolls a view or the map and ends
            // on the same button does not click it.
            if (typeEvent == TypeEvent.upOverStay)
            {
                onClick.Invoke();
            }
        }

        public void SetSprite(int index)
        {
            avatar.sprite = sprites[index];
        }
    }
}
