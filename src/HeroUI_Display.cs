/*
 * Pushes hero state to the panel visuals: health and grey-out go through shader float properties,
 * and icons through sprite assignments.
 */
using UnityEngine;

public class HeroUI_Display : MonoBehaviour
{
    [SerializeField] private Renderer rendererBlood;
    [SerializeField] private SpriteRenderer iconRenderer;
    [SerializeField] private SpriteRenderer iconSkill1Renderer;
    [SerializeField] private SpriteRenderer iconSkill2Renderer;
    [SerializeField] private Renderer iconHero;

    public void SetPercentBlood(float percent){
        // Renderer.material gives this renderer its own material instance, so the fill does not
        // change other objects sharing the asset.
        rendererBlood.material.SetFloat("_Fillpercentage", percent);
    }

    public void ActiveHero(bool active){
        // Active heroes get 0 and inactive ones get 1.
        iconHero.material.SetFloat("_EffectAmount", (active)?0:1);
    }

    public void SetDisplay(Sprite icon, Sprite iconSkill1, Sprite iconSkill2){
        iconRenderer.sprite = icon;
        iconSkill1Renderer.sprite = iconSkill1;
        iconSkill2Renderer.sprite = iconSkill2;
    }
}
