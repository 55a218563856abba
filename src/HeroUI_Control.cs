/*
 * Front for the hero panel. Each call is forwarded to one of three sibling components,
 * HeroUI_Display, HeroUI_RebornHero or HeroUI_Instantiate, which are fetched in Awake. All three
 * must sit on the same GameObject, and calls made before Awake would hit null references.
 */
using UnityEngine;

public class HeroUI_Control : MonoBehaviour
{

    private HeroUI_Display heroUI_Display;
    private HeroUI_RebornHero heroUI_RebornHero;
    private HeroUI_Instantiate heroUI_Instantiate;
    private void Awake() {
        heroUI_Display = GetComponent<HeroUI_Display>();
        heroUI_RebornHero = GetComponent<HeroUI_RebornHero>();
        heroUI_Instantiate = GetComponent<HeroUI_Instantiate>();
    }

    public void SetPercentBlood(float percent)
    {
        heroUI_Display.SetPercentBlood(percent);
    }
    public void SetDisplay(Sprite icon, Sprite iconSkill1 , Sprite iconSkill2){
        heroUI_Display.SetDisplay(icon , iconSkill1 , iconSkill2);
    }
    public void Reborn(float timeReborn){
        heroUI_RebornHero.Reborn(timeReborn);
    }
    public void CreateHero(){
        heroUI_Instantiate.CreateHero();
    }
    public void ActiveHero(bool active){
        heroUI_Display.ActiveHero(active);
    }
}
