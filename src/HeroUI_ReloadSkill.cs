/*
 * Drives a skill button through two timed phases. While the skill lasts, its bar drains from full;
 * then a reload bar fills, a sound plays and isHasSkill turns true. The isHasSkill setter resets
 * all visuals to match the flag. ResetSkill stops a running cycle and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroUI_ReloadSkill : MonoBehaviour
{
    [SerializeField] private Renderer iconRenderer;
    [SerializeField] private Renderer renderCountTimeSkill;
    [SerializeField] private Renderer renderCountTimeReload;
    [SerializeField] private GameObject loadedSkill;
    private bool hasSkill;
    private Coroutine reloadSkillControl;

    public void ResetSkill(){
        if(reloadSkillControl != null)StopCoroutine(reloadSkillControl);
        isHasSkill = false;
    }

    public void ReloadSkill(float timeSkill , float timeReload){
        reloadSkillControl = StartCoroutine(ReloadSkillControl(timeSkill , timeReload));
    }

    /// <summary>
    /// Setting true shows the icon in full colour, a full skill bar and the loaded marker. Setting
    /// false greys the icon and empties both bars.
    /// </summary>
    public bool isHasSkill{
        get => hasSkill;
        set{
            iconRenderer.material.SetFloat("_EffectAmount", (value)?0:1);
            renderCountTimeReload.material.SetFloat("_Fillpercentage" , 0);
            renderCountTimeSkill.material.SetFloat("_Fillpercentage" , (value)?1:0);
            loadedSkill.SetActive(value);
            hasSkill = value;
        }
    }

    IEnumerator ReloadSkillControl(float timeSkill , float timeReload){
        isHasSkill = false;
        // Overrides the grey-out set just above, so the icon stays coloured while the skill is
        // running.
        iconRenderer.material.SetFloat("_EffectAmount" , 0);
        renderCountTimeReload.material.SetFloat("_Fillpercentage" , 0);
        renderCountTimeSkill.material.SetFloat("_Fillpercentage" , 1);
        float t = timeSkill;
        // For example, timeSkill 3 and timeReload 10 drain the skill bar for 3 seconds, then fill
        // the reload bar for 10 seconds with the icon greyed.
        while(t > 0){
            renderCountTimeSkill.material.SetFloat("_Fillpercentage", t/timeSkill);
            t -= Time.deltaTime;
            yield return null;
        }
        renderCountTimeSkill.material.SetFloat("_Fillpercentage" , 0);
        iconRenderer.material.SetFloat("_EffectAmount" , 1);
        t=0;
        // A zero timeReload skips this loop, so the skill counts as loaded right after the active
        // phase.
        while(t < timeReload){
            renderCountTimeReload.material.SetFloat("_Fillpercentage" , t/timeReload);
            t += Time.deltaTime;
            yield return null;
        }
        AudioManager.PlaySoundStatic("Hero_SkillLoaded");
        isHasSkill = true;
    }
}
