/*
 * Gives a level 4 cannon a second, area attack that runs alongside the basic one.
 * AroundAttackAction starts a loop that waits one second, then looks for any living enemy within
 * the tower data's range, plays the super attack clip on track 1 and waits timeAttackAround
 * seconds. The damage lands later, when the Spine clip fires eventSuperAttack: Attack places six
 * effects in a flattened ring and hits every living enemy in range. ResetParam stops the loop and
 * clears the track.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerCannon_AroundAttack : MonoBehaviour
    {
        [SerializeField] SkeletonAnimation skeletonAnimation;
        [SerializeField, SpineAnimation] string stateSuperAttack;
        [SerializeField, SpineEvent] string eventSuperAttack;
        TowerCannon_Control towerCannon_Control;
        Coroutine attackAroundControl;
        GameObject opponent;
        [SerializeField] LayerMask layerOpp;
        void Awake()
        {
            towerCannon_Control = GetComponent<TowerCannon_Control>();
        }
        private void Start()
        {
            skeletonAnimation.AnimationState.Event += SkeletonAnimation_AnimationState_Event;
        }
        private void SkeletonAnimation_AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
        {
            // Damage is tied to the clip's event rather than to the loop, so hits land on the
            // animation's strike frame.
            if (e.Data.Name == eventSuperAttack)
                Attack();
        }

        public void AroundAttackAction()
        {
            attackAroundControl = StartCoroutine(AttackAroundControl());
        }
        Vector3 posCheckAttack { get { return towerCannon_Control.iTowerLand.position; } }
        /// <summary>
        /// Uses the tower data's base range, not the land slot's range that the basic attack uses.
        /// </summary>
        float ranger { get { return towerCannon_Control.towerData.ranger; } }
        float timeAttack { get { return ((TowerData_Cannon)towerCannon_Control.towerData).timeAttackAround; } }
        float damage { get { return ((TowerData_Cannon)towerCannon_Control.towerData).damageAttackAround; } }
        LayerMask layerOpponent { get { return layerOpp; } }
        IEnumerator AttackAroundControl()
        {
            yield return new WaitForSeconds(1);
            Collider2D[] cols;
            Collider2D target;
            WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                target = null;
                // Takes the first acceptable collider in overlap order, not the nearest. The
                // choice only decides whether to animate, since Attack hits everyone in range.
                foreach (var col in cols)
                {
                    if (AcceptOpponent(col.gameObject))
                    {
                        target = col;
                        break;
                    }
                }
                if (target != null)
                {
                    AttackOpponent(target.gameObject);
                    yield return new WaitForSeconds(timeAttack);
                }
                else
                {
                    yield return waitDelayUpdate;
                }
            }
        }
        bool AcceptOpponent(GameObject opponent)
        {
            ICharacter_Healthy icharacter = opponent.GetComponent<ICharacter_Healthy>();
            return icharacter.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger;
        }
        void AttackOpponent(GameObject opponent)
        {
            this.opponent = opponent;
            // Track 1 keeps this clip apart from track 0. The empty animation, queued after the
            // clip's full duration, fades that track out over 0.2 seconds.
            skeletonAnimation.AnimationState.SetAnimation(1, stateSuperAttack, false);
            skeletonAnimation.AnimationState.AddEmptyAnimation(1, 0.2f, skeletonAnimation.Skeleton.Data.FindAnimation(stateSuperAttack).Duration);
        }
        void Attack()
        {
            // opponent is only set by AttackOpponent and is not used for aiming here, so it just
            // keeps an event that fires before any attack from doing anything.
            if (opponent != null)
            {
                for (int i = 0; i < 360; i += 60)
                {
                    GameObject eff = CallEffect.Call(8);
                    eff.SetActive(true);
                    // Angles 0, 60 up to 300 give six points at two thirds of the range, with y
                    // scaled by 0.7 to make an ellipse. With a range of 3, the point at 60 degrees
                    // sits about (1.0, 1.21) from the centre.
                    eff.transform.position = posCheckAttack + new Vector3(Mathf.Cos(i * Mathf.Deg2Rad), Mathf.Sin(i * Mathf.Deg2Rad) * 0.7f, 0) * ranger * 2 / 3;
                }
                Collider2D[] cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);

                foreach (var col in cols)
                {
                    if (AcceptOpponent(col.gameObject))
                    {
                        ICharacter ichar = col.GetComponent<ICharacter>();
                        if (ichar.isLife())
                            ichar.Hit(damage,null,0);
                    }
                }
                AudioManager.PlaySoundStatic("TowerCannon_AroundAttack");
            }
        }
        public void ResetParam()
        {
            if (attackAroundControl != null)
                StopCoroutine(attackAroundControl);
            skeletonAnimation.AnimationState.ClearTrack(1);
        }
    }
}
