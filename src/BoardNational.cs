/*
 * Holds the flag icons, puts sprite i onto renderer i on Awake, and maps a tapped renderer back to
 * its index so the profile can save the choice and later reload the same sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardNational : MonoBehaviour
{
    [SerializeField] private Sprite[] sprites;
    [SerializeField] private SpriteRenderer[] spriteRenderers;

    private void Awake() {
        Setup();
    }

    private void Setup() {
        for (int i = 0; i < spriteRenderers.Length; i++) {
            spriteRenderers[i].sprite = sprites[i];
        }
    }

    public Sprite GetIcon(int iconIndex) {
        return sprites[iconIndex];
    }

    public int GetIndex(SpriteRenderer spriteRenderer) {
        List<SpriteRenderer> spritesList = new List<SpriteRenderer>(spriteRenderers);
        // FindIndex returns -1 when the renderer is not one of the board's renderers.
        return spritesList.FindIndex(x => x == spriteRenderer);
    }
}
