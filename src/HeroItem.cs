/*
 * Represents one slot in the hero list. Setup binds a HeroDatabase, shows its large icon and
 * records whether the hero is unlocked. The hero board then reads Active, IsBoughtHero and
 * heroDatabase from the slot.
 */
using boardHero;
using UnityEngine;
using UnityEngine.UI;

public class HeroItem : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;

    private bool isBoughtHero;
    private bool active;

    [SerializeField] private GameObject selectedObj;

    private void Awake() {
        Selected(false);
    }

    public HeroDatabase heroDatabase {
        get;set;
    }

    public void Setup(HeroDatabase heroDatabase) {
        this.heroDatabase = heroDatabase;

        // Unity's bool conversion treats a null asset as false, so an empty slot keeps its old
        // sprite and purchase flag but Active becomes false and hides the icon.
        if (heroDatabase) {
            icon.sprite = heroDatabase.largeIconHero;
            IsBoughtHero = StaticData.IsUnlockHero(heroDatabase.typeHero);
        }

        Active = heroDatabase;
    }

    public bool IsBoughtHero {
        get {
            return isBoughtHero;
        }
        set {
            // The shader parameter is 0 for bought heroes and 1 for locked ones, so the look and
            // the flag always change together.
            icon.material.SetFloat("_EffectAmount", value ? 0 : 1);
            isBoughtHero = value;
        }
    }

    public bool Active {
        get {
            return active;
        }
        set {
            icon.enabled = value;
            active = value;
        }
    }

    public void Selected(bool selected) {
        selectedObj.SetActive(selected);
    }

}
