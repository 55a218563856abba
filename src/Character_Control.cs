/*
 * Acts as the single entry point to a character's separate components. Awake caches animation,
 * body, health, display, receive, die, attack and data, and the members forward calls to them. The
 * Hp setter clamps to 0..MaxHp and updates the blood bar before storing the value. Heal is ignored
 * at full health or once dead, while hits and status effects pass straight to Character_Receive.
 * Die runs the death sequence and clears status effects. DestroyCharacter zeroes Hp, clears die
 * listeners and status, and deactivates the object.
 */
using UnityEngine;

public class Character_Control : MonoBehaviour
{
    Character_Animation character_Animation;
    Character_Data character_Data;
    Character_Body character_Body;
    Character_Healthy character_Healthy;
    Character_Display character_Display;
    Character_Receive character_Receive;
    Character_Die character_Die;
    Character_Attack character_Attack;

    protected virtual void Awake()
    {
        character_Animation = GetComponent<Character_Animation>();
        character_Body = GetComponent<Character_Body>();
        character_Healthy = GetComponent<Character_Healthy>();
        character_Display = GetComponent<Character_Display>();
        character_Receive = GetComponent<Character_Receive>();
        character_Die = GetComponent<Character_Die>();
        character_Attack = GetComponent<Character_Attack>();
        character_Data = GetComponent<Character_Data>();
    }

    #region Function
    public virtual void Init() { }

    #endregion

    #region Animation
    public void ClearAnimation()
    {
        character_Animation.ClearAnimation();
    }

    /// <summary>
    /// Loop defaults to false, so one-shot animations can omit it.
    /// </summary>
    public void CallAnimation(string animationName, bool loop = false)
    {
        character_Animation.CallAnimation(animationName, loop);
    }

    public void AddAnimation(string animationName, bool loop)
    {
        character_Animation.AddAnimation(animationName, loop);
    }
    
    public void ForceAnimation(string animationName, bool loop)
    {
        character_Animation.ForceAnimation(animationName, loop);
    }

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        character_Animation.AddEvent(onEvent);
    }

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        character_Animation.AddEventComplete(onEvent);
    }

    /// <summary>
    /// Write-only, forwarded to the Spine time scale.
    /// </summary>
    public float speedAnimation { set { character_Animation.speedAnimation = value; } }

    public string AnimationCurrent { get { return character_Animation.AnimationCurrent; } }

    public Color color { set { character_Animation.color = value; } }
    #endregion

    #region Data

    public CharacterData characterData { get { return character_Data.characterData; } }
    #endregion

    #region Body
    public void RotateFollow(Vector2 posTarget)
    {
        character_Body.RotateFollow(posTarget);
    }

    public Transform center { get { return character_Body.center; } }

    public float sizeBody { get { return character_Body.sizeBody; } }
    #endregion

    #region Healthy
    public float Hp { get { return character_Healthy.Hp; } 
        set 
        {
            // Example: with MaxHp 100, 130 is stored as 100 with a full bar, and -5 is stored as 0
            // with an empty bar.
            value = Mathf.Max(value, 0);
            value = Mathf.Min(value, MaxHp);
            // The bar is updated before the value is stored, so it shows the clamped fraction.
            character_Display.SetPercentBloodBar(value / MaxHp);
            character_Healthy.Hp = value; 
        } 
    }

    /// <summary>
    /// The base returns 0, so subclasses must override it for Hp and the bar to work.
    /// </summary>
    public virtual float MaxHp { get; }

    public bool isLife()
    {
        return character_Healthy.isLife();
    }

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        character_Healthy.AddEventOnChangeHp(action);
    }
    #endregion

    #region Receive

    public void Heal(float add)
    {
        if (isCanHeal())
            character_Receive.Heal(add);
    }

    public bool isCanHeal()
    {
        // Both conditions are needed: healing does nothing at full health or after death.
        return Hp < MaxHp && isLife();
    }

    public virtual void Hit(float loss, GameObject attacker, float timeAttack)
    {
        character_Receive.Hit(loss, attacker, timeAttack);
    }

    public void HitRange(float loss, float time)
    {
        character_Receive.HitRange(loss, time);
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        character_Receive.Slow(timeSlow, ratioSlow);
    }

    public void Dizzy(float timeDizzy)
    {
        character_Receive.Dizzy(timeDizzy);
    }

    public void Pain(float timePain)
    {
        character_Receive.Pain(timePain);
    }

    public void Stun(float timeStun)
    {
        character_Receive.Stun(timeStun);
    }

    public void Freeze(float timeFreeze)
    {
        character_Receive.Freeze(timeFreeze);
    }

    public float ratioSlow { get { return character_Receive.ratioSlow; } }

    public bool isDizzy { get { return character_Receive.isDizzy; } }
    public bool isPain { get { return character_Receive.isPain; } }
    public bool isStun { get { return character_Receive.isStun; } }
    public bool isFreeze { get { return character_Receive.isFreeze; } }

    public bool Affected { get { return character_Receive.Affected; } }

    #endregion

    #region Attack

    public GameObject opponent { get { return character_Attack.opponent; } }

    public bool hasOpponent { get { return character_Attack.hasOpponent; } }

    #endregion

    #region Die
    public virtual void Die()
    {
        character_Die.CallDie();
        // Status effects are cleared after the death sequence starts. Die listeners stay
        // registered until DestroyCharacter.
        character_Receive.ResetParam();
    }

    public void AddEventOnDie(System.Action action)
    {
        character_Die.AddEventOnDie(action);
    }

    public virtual void DestroyCharacter()
    {
        // Setting Hp through the property also empties the blood bar before the object is hidden.
        Hp = 0;
        character_Die.ResetParam();
        character_Receive.ResetParam();
        gameObject.SetActive(false);
    }

    #endregion

    /// <summary>
    /// A character moves only while alive and neither stunned nor frozen.
    /// </summary>
    public virtual bool canMove { get { return isLife() && !isStun && !isFreeze; } }
}
