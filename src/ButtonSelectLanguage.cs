/*
 * Marks one language button as selected or not: its ButtonAvatar shows sprite 1 when selected and
 * sprite 0 otherwise.
 */
using language;
using UIButton;
using UnityEngine;
using UnityEngine.UI;

public class ButtonSelectLanguage : MonoBehaviour
{
    public Language language;
    [SerializeField] private ButtonAvatar buttonAvatar;

    public void Select(bool select) {
        buttonAvatar.SetSprite(select ? 1 : 0);
    }

}
