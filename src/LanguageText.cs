/*
 * Shows the localized text for key on this object's TextMeshPro and refreshes it whenever
 * LanguageManager raises onChangeLanguage.
 */
using TMPro;
using UnityEngine;

public class LanguageText : MonoBehaviour
{
    [SerializeField] private string key;
    private TextMeshPro textMeshPro;
    private void Awake()
    {
        textMeshPro = GetComponent<TextMeshPro>();
    }
    private void Start()
    {
        language.LanguageManager.onChangeLanguage += SetText;
        SetText();
    }
    private void OnDestroy()
    {
        // Unsubscribing stops the static event from calling into a destroyed component.
        language.LanguageManager.onChangeLanguage -= SetText;
    }
    private void SetText()
    {
        textMeshPro.text = language.LanguageManager.GetText(key);
    }
}
