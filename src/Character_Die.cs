/*
 * Runs a character's death. CallDie plays the die animation, notifies listeners added through
 * AddEventOnDie, plays the die sound and shows pooled effect 20 offset 5 along z. When the die
 * animation completes, the handler hooked up in Start waits 0.5 seconds and calls Off, which
 * destroys the character through Character_Control.
 */
using UnityEngine;

[RequireComponent(typeof(Character_Control))]
public class Character_Die : MonoBehaviour
{
    [SerializeField] [Spine.Unity.SpineAnimation] string stateDie;
    [SerializeField] string soundDie;

    Character_Control character_Control;
    System.Action eventOnDie;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    private void Start()
    {
        // Registered in Start, after Awake has cached Character_Control.
        character_Control.AddEventComplete(OnComplete);
    }

    public void AddEventOnDie(System.Action action)
    {
        eventOnDie += action;
    }

    public void ResetParam()
    {
        // Drops every die listener at once.
        eventOnDie = null;
    }

    public virtual void CallDie()
    {
        character_Control.CallAnimation(stateDie, false);
        if (eventOnDie != null)
        {
            eventOnDie();
        }
        AudioManager.PlaySoundStatic(soundDie);

        GameObject eff = CallEffect.Call(20);
        eff.SetActive(true);
        eff.transform.position = transform.position + new Vector3(0, 0, 5);
    }

    protected virtual void Off()
    {
        character_Control.DestroyCharacter();
    }

    private void OnComplete(Spine.TrackEntry trackEntry)
    {
        // Only the die animation's completion schedules Off; other animations completing are
        // ignored.
        if (trackEntry.Animation.Name == stateDie)
        {
            Invoke("Off", 0.5f);
        }
    }
}
