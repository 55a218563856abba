/*
 * Shows and enables the button's sprite and collider only when GameSetup.map is above 3, checked
 * once in Awake.
 */
using UnityEngine;

public class ButtonSpeed : MonoBehaviour
{
    [SerializeField] SpriteRenderer spriteRenderer;
    [SerializeField] Collider2D col;

    bool Active { set { spriteRenderer.enabled = value; col.enabled = value; } }

    void Awake()
    {
        Active = GameSetup.map > 3;
    }
}
