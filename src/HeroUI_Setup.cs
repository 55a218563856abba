/*
 * Shows or hides this GameObject in Awake according to GameSetup.openHero.
 */
using UnityEngine;

public class HeroUI_Setup : MonoBehaviour
{
    private void Awake()
    {
        Active = GameSetup.openHero;
    }

    public bool Active
    {
        set => gameObject.SetActive(value);
    }
}
