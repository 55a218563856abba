/*
 * Writes the current gem count into this object's TextMeshPro whenever MenuManager reports a
 * change.
 */
using UnityEngine;
using TMPro;

public class GemsDisplay : MonoBehaviour {
    TextMeshPro gemsText;

    void Awake() {
        gemsText = GetComponent<TextMeshPro>();
    }

    void Start() {
        // Subscribing pushes the current value at once, so the text is filled at start.
        MenuManager.AddEventOnChangeGems(ShowGems);
    }

    void ShowGems(int gems) {
        gemsText.text = gems.ToString();
    }
}
