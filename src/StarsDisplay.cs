/*
 * Writes the level-1 star total from MenuManager into this object's TextMeshPro, updating on each
 * change.
 */
using UnityEngine;
using TMPro;

public class StarsDisplay : MonoBehaviour {
    TextMeshPro starsText;

    void Awake() {
        starsText = GetComponent<TextMeshPro>();
    }

    void Start() {
        // Subscribing pushes the current total right away.
        MenuManager.AddEventOnChangeStars(Showstars);
    }

    void Showstars(int stars) {
        starsText.text = stars.ToString();
    }
}
