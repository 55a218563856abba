/*
 * Shows the icon of the hero in use, loaded on Start from a Resources asset named after
 * StaticData.heroUsed. It can flash that icon by ramping the material's _Strength up and back
 * down.
 */
using System.Collections;
using UnityEngine;

public class ShowAvatarHero : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    private Coroutine changeSprControl;

    private void Start() {
        Setup(Resources.Load<HeroDatabase>(StaticData.heroUsed.ToString()).iconHero);
    }

    public void Setup(Sprite iconSpr) {
        icon.sprite = iconSpr;
    }

    public void LightIcon() {
        // Stopping the running flash first keeps two ramps from writing _Strength at the same
        // time.
        if (changeSprControl != null) {
            StopCoroutine(changeSprControl);
        }
        changeSprControl = StartCoroutine(ChangeSprControl(icon));
    }


    private IEnumerator ChangeSprControl(SpriteRenderer render) {
        float strength = 0;
        while (strength < 1) {
            render.material.SetFloat("_Strength", strength);
            strength += 0.05f;

            yield return null;
        }

        while (strength > 0) {
            render.material.SetFloat("_Strength", strength);
            strength -= 0.05f;

            yield return null;
        }
        // The down loop writes its last value before the final subtraction, so without this line
        // the material would be left near 0.05 rather than at 0.
        render.material.SetFloat("_Strength", 0);
    }

}
