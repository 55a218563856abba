/*
 * Drives a Spine-animated boss through scripted moves. Action1 runs it to p1 and then attacks,
 * Action2 runs it to p2, and CallWave plays the call animation followed by idle. Movement goes
 * through MoveTo, which keeps at most one movement coroutine in moveTo and runs the callback on
 * arrival. Spine events raised by the boss skeleton go to AnimationState_Event, which shakes the
 * camera, plays sounds and switches the flag skeleton to its die animation.
 */
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

public class BossCallWave : MonoBehaviour
{
    [SerializeField]
    private SkeletonAnimation skeletonAnimation;
    [SerializeField]
    private SkeletonAnimation skeletonAnimationFlag;
    [SerializeField, SpineAnimation]
    private string stateRunOut, stateRunIn, stateAttack, stateIdle, stateCallWave;
    [SerializeField, SpineEvent]
    private string eventRun1, eventRun2, eventBreath, eventCall;

    /// <summary>
    /// Breath events still to skip before the breath sound plays again; 0 means the next breath
    /// event plays it.
    /// </summary>
    private int countBreath;
    [SerializeField]
    private Transform p1, p2;
    private Coroutine moveTo;
    private void Start()
    {
        // Only the boss skeleton's events are routed here; the flag skeleton is driven directly
        // and has no handler.
        skeletonAnimation.AnimationState.Event += AnimationState_Event;
    }
    private void AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventRun1)
        {
            mainCamera.Camera_Sub.Instance.Vibrate(0.3f);
            AudioManager.PlaySoundStatic("BossCallWave_Run1");
        }
        if (e.Data.Name == eventRun2)
        {
            mainCamera.Camera_Sub.Instance.Vibrate(0.3f);
            AudioManager.PlaySoundStatic("BossCallWave_Run2");
        }
        if (e.Data.Name == eventBreath)
        {
            if (countBreath == 0)
            {
                AudioManager.PlaySoundStatic("BossCallWave_Breath");
                // Integer Random.Range excludes its upper bound, so 3 to 5 events are skipped and
                // the sound plays on every 4th to 6th breath event.
                countBreath = Random.Range(3, 6);
            }
            else
            {
                countBreath--;
            }
        }
        if (e.Data.Name == eventCall)
        {
            // With loop off, die plays once instead of repeating.
            skeletonAnimationFlag.loop = false;
            skeletonAnimationFlag.AnimationName = "die";
            mainCamera.Camera_Sub.Instance.Vibrate(1f);
        }
    }
    public void Action1(System.Action onComplete)
    {
        AudioManager.PlaySoundStatic("BossCallWave_Apear");
        skeletonAnimation.AnimationState.SetAnimation(0, stateRunOut, true);
        // onComplete runs on arrival, before the attack starts and idle is queued after it.
        MoveTo(p1, 0.4f, () => {
            if (onComplete != null)
            {
                onComplete();
            }
            skeletonAnimation.AnimationState.SetAnimation(0, stateAttack, false);
            skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);
            AudioManager.PlaySoundStatic("BossCallWave_AttackTrap");
        });
    }
    public void Action2(System.Action onComplete)
    {
        AudioManager.PlaySoundStatic("BossCallWave_RunIn");
        skeletonAnimation.AnimationState.SetAnimation(0, stateRunIn, true);
        MoveTo(p2, 0.8f, () => {
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
    public void CallWave()
    {
        AudioManager.PlaySoundStatic("BossCallWave_CallWave");
        skeletonAnimation.AnimationState.SetAnimation(0, stateCallWave, false);
        skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);
    }
    /// <summary>
    /// Stopping the previous coroutine means an interrupted move never runs its callback.
    /// </summary>
    private void MoveTo(Transform p, float speed, System.Action onMoveTo)
    {
        if (moveTo != null)
        {
            StopCoroutine(moveTo);
        }
        moveTo = StartCoroutine(MoveToControl(p, speed, onMoveTo));
    }
    private IEnumerator MoveToControl(Transform p, float speed, System.Action onMoveTo)
    {
        while (transform.position != p.position)
        {
            // speed is in units per unscaled second, so the boss still moves while Time.timeScale
            // is 0; 0.4 covers 2 units in 5 seconds. MoveTowards never overshoots, so the loop
            // ends on p.position.
            transform.position = Vector3.MoveTowards(transform.position, p.position, speed * Time.unscaledDeltaTime);
            yield return null;
        }
        if (onMoveTo != null)
        {
            onMoveTo();
        }
    }
}
