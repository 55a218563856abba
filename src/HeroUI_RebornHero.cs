/*
 * Shows a draining mask for the respawn delay, then asks HeroUI_Control to create the hero again.
 */
using System.Collections;
using UnityEngine;

public class HeroUI_RebornHero : MonoBehaviour
{
    [SerializeField] private Renderer maskReborn;
    private HeroUI_Control heroUI_Control;

    private void Awake() {
        heroUI_Control = GetComponent<HeroUI_Control>();
    }
    public void Reborn(float timeReborn){
        StartCoroutine(RebornControl(timeReborn));
    }

    IEnumerator RebornControl(float timeReborn)
    {
        maskReborn.enabled = true;
        float t = timeReborn;
        // The fill goes from 1 toward 0: with timeReborn 5 it reads 0.5 after 2.5 seconds. A zero
        // or negative time skips the loop, and the hero is recreated at once.
        while(t > 0){
            maskReborn.material.SetFloat("_Fillpercentage", t/timeReborn);
            t-= Time.deltaTime;
            yield return null;
        }
        maskReborn.enabled = false;
        heroUI_Control.CreateHero();
    }

}
