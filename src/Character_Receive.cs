/*
 * Applies damage, healing and timed status effects to a character through its Character_Control.
 * Slow, dizzy, pain, stun and freeze each keep a counter. The start method raises it, and an
 * Invoke-scheduled end method lowers it, so overlapping applications stay active until the last
 * one expires. The slow, stun and freeze setters push the combined animation speed to
 * Character_Control, and the dizzy and freeze setters push a tint color. ResetParam clears slow,
 * dizzy, pain and stun by forcing their counter to one and running the end method once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Character_Receive : MonoBehaviour
{
    private Character_Control character_Control;
    [SerializeField] private bool affected = true;
    public bool Affected => affected;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }
    public virtual void Hit(float loss, GameObject attacker, float timeAttack)
    {
        // Dead characters ignore hits. Die runs only on the hit that takes HP from above zero to
        // zero or below, and a zero loss spawns no hit effect.
        if (character_Control.isLife())
        {
            character_Control.Hp -= loss;
            if (!character_Control.isLife())
            {
                character_Control.Die();
            }
            if (loss > 0)
            {
                var eff = CallEffect.Call(22);
                eff.SetActive(true);
                eff.transform.position = character_Control.center.position + new Vector3(0, 0, -0.1f);
                eff.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
            }
        }
    }

    public void Heal(float hp)
    {
        // Pain halves healing: Heal(10) on a pained character adds 5.
        if (character_Control.isPain) hp /= 2;
        character_Control.Hp += hp;

    }

    private int countSlow;
    private float ratioSlowSave = 1;
    /// <summary>
    /// Stun or freeze forces the speed to 0; otherwise it is the slow ratio, e.g. 0.5 under a half
    /// slow.
    /// </summary>
    public float speedAnimation => ratioSlow * (isStun ? 0 : 1) * (isFreeze ? 0 : 1);
    public Color color
    {
        get
        {
            var colorDizzy = new Color(1, 0, 1, 0.2f);
            var colorFreeze = new Color(0.5019608f, 0.91764706f, 1f, 0.2f);
            var colorNone = new Color(1, 1, 1, 0);
            // The two tints are multiplied per component. Dizzy alone gives (1,0,1,0), and with
            // freeze added it gives (0.5,0,1,0.04); either result is unlike colorNone, so its
            // alpha becomes 0.5. With neither effect the product equals colorNone, and alpha stays
            // 0.
            var cl = (isDizzy ? colorDizzy : colorNone) * (isFreeze ? colorFreeze : colorNone);
            cl.a = cl == colorNone ? 0 : 0.5f;
            return cl;
        }
    }
    public float ratioSlow
    {
        get => ratioSlowSave;
        set
        {
            ratioSlowSave = value;
            character_Control.speedAnimation = speedAnimation;
        }
    }
    public void Slow(float timeSlow, float ratioSlow)
    {
        if (!Affected) return;
        countSlow++;
        // Overlapping slows keep the strongest, smallest ratio, and the ratio returns to 1 only
        // when every timer has ended. For example, 0.5 for 3s and then 0.8 for 5s holds 0.5 until
        // the 5s timer ends.
        this.ratioSlow = Mathf.Min(this.ratioSlow, ratioSlow);
        Invoke("EndSlow", timeSlow);
    }
    private void EndSlow()
    {
        countSlow--;
        if (countSlow == 0)
        {
            ratioSlow = 1;
        }
    }
    private int countDizzy;
    private bool isDizzySave;
    public bool isDizzy
    {
        get => isDizzySave;
        set
        {
            isDizzySave = value;
            character_Control.color = color;
        }
    }
    public void Dizzy(float timeDizzy)
    {
        if (!Affected) return;
        countDizzy++;
        isDizzy = true;
        Invoke("EndDizzy", timeDizzy);
    }
    private void EndDizzy()
    {
        countDizzy--;
        // Stays true while any dizzy timer is still pending.
        isDizzy = countDizzy != 0;
    }
    private int countPain;
    public bool isPain { get; set; }
    public void Pain(float timePain)
    {
        if (!Affected) return;
        countPain++;
        isPain = true;
        Invoke("EndPain", timePain);
    }
    private void EndPain()
    {
        countPain--;
        isPain = countPain != 0;
    }
    private bool isStunSave;
    private GameObject effStun;
    public bool isStun
    {
        get => isStunSave;
        set
        {
            isStunSave = value;
            character_Control.speedAnimation = speedAnimation;
        }
    }
    private int countStun;
    public void Stun(float timeStun)
    {
        if (!Affected) return;
        // The stun effect is spawned only when the character is not already stunned, so
        // overlapping stuns share one effect object. It sits half a body above the center, is
        // scaled to twice the body size and is parented so it follows the character.
        if (!isStun)
        {
            effStun = CallEffect.Call(23);
            effStun.SetActive(true);
            effStun.transform.SetParent(transform);
            effStun.transform.position = character_Control.center.position + new Vector3(0, character_Control.sizeBody * 0.5f, -0.01f);
            effStun.transform.localScale = Vector3.one * character_Control.sizeBody * 2;
        }
        countStun++;
        isStun = true;
        Invoke("EndStun", timeStun);
    }
    private void EndStun()
    {
        countStun--;
        isStun = countStun != 0;
        // The effect is hidden only when the last stun timer ends.
        if (!isStun)
        {
            effStun.SetActive(false);
        }
    }
    private bool isFreezeSave;
    public bool isFreeze
    {
        get => isFreezeSave;
        set
        {
            isFreezeSave = value;
            character_Control.speedAnimation = speedAnimation;
            character_Control.color = color;
        }
    }
    private int countFreeze;
    public void Freeze(float timeFreeze)
    {
        if (!Affected) return;
        countFreeze++;
        isFreeze = true;
        Invoke("EndFreeze", timeFreeze);
    }
    private void EndFreeze()
    {
        countFreeze--;
        isFreeze = countFreeze != 0;
    }

    public void HitRange(float loss, float time)
    {
        StartCoroutine(HitRangeControl(loss, time));
    }
    IEnumerator HitRangeControl(float loss, float time)
    {
        // Spreads the loss over 0.2s ticks. With loss 10 over time 1, each tick deals 2, at t = 1,
        // 0.8, 0.6, 0.4 and 0.2, for 10 in total. These hits carry no attacker.
        loss *= 0.2f / time;
        float t = time;
        while (t > 0)
        {
            Hit(loss, null, 0);
            t -= 0.2f;
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void ResetParam()
    {
        // Cancelling the pending end calls and setting the counter to 1 means the single direct
        // end call brings the counter to zero and restores the default.
        if (ratioSlow != 1)
        {
            countSlow = 1;
            CancelInvoke("EndSlow");
            EndSlow();
        }
        if (isDizzy)
        {
            countDizzy = 1;
            CancelInvoke("EndDizzy");
            EndDizzy();
        }
        if (isPain)
        {
            countPain = 1;
            CancelInvoke("EndPain");
            EndPain();
        }
        if (isStun)
        {
            countStun = 1;
            CancelInvoke("EndStun");
            EndStun();
        }
    }
}
