/*
 * Keeps the language choice and the language buttons in step: on Start and on every button press,
 * the chosen language is stored in LanguageManager and only the button for that language is shown
 * selected.
 */
using language;
using UnityEngine;
using UnityEngine.UI;

public class BoardLanguage : MonoBehaviour
{
    [SerializeField] private ButtonSelectLanguage[] buttonSelectLanguages;

    private void Start() {
        ChangeLanguage(LanguageManager.language);
    }

    public void SelectLanguage(ButtonSelectLanguage buttonSelectLanguage) {
        ChangeLanguage(buttonSelectLanguage.language);
    }

    private void ChangeLanguage(Language language) {
        LanguageManager.language = language;
        for (int i = 0; i < buttonSelectLanguages.Length; i++) {
            buttonSelectLanguages[i].Select(buttonSelectLanguages[i].language == language);
        }
    }

}
