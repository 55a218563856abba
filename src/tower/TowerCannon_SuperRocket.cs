/*
 * Gives a level 5 cannon a homing rocket. SuperRocketAction starts a loop that waits one second,
 * then scans a radius of 50 around the tower and picks the enemy with the smallest distanceToEnd.
 * It plays the super attack clip on track 1 and waits timeAttackSuperRocket seconds before the
 * next pick. The rocket launches when the clip fires eventSuperAttack: a pooled RocketChase leaves
 * posAttackRocket aimed at the stored target. ResetParam stops the loop and clears track 1.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerCannon_SuperRocket : MonoBehaviour
    {
        [SerializeField] SkeletonAnimation skeletonAnimation;
        [SerializeField, SpineAnimation] string stateSuperAttack;
        [SerializeField, SpineEvent] string eventSuperAttack;
        TowerCannon_Control towerCannon_Control;
        Coroutine superRocketControl;
        GameObject opponent;
        [SerializeField] Transform posAttackRocket;
        [SerializeField] GameObject rocketSource;
        [SerializeField] LayerMask layerOpp;
        List<GameObject> listRocket = new List<GameObject>();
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
            if (e.Data.Name == eventSuperAttack)
                Attack();
        }

        public void SuperRocketAction()
        {
            superRocketControl = StartCoroutine(SuperRocketControl());
        }
        Vector3 posCheckAttack { get { return towerCannon_Control.iTowerLand.position; } }
        /// <summary>
        /// A fixed radius of 50 that does not depend on the tower data.
        /// </summary>
        float ranger { get { return 50; } }
        float timeAttack { get { return ((TowerData_Cannon)towerCannon_Control.towerData).timeAttackSuperRocket; } }
        float damage { get { return ((TowerData_Cannon)towerCannon_Control.towerData).damageAttackSuperRocket; } }
        LayerMask layerOpponent { get { return layerOpp; } }
        IEnumerator SuperRocketControl()
        {
            yield return new WaitForSeconds(1);
            Collider2D[] cols;
            Collider2D target;
            WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                // The lowest distanceToEnd wins, so of 12 and 30 the enemy at 12 is chosen. The
                // start value of 100 means an enemy reporting 100 or more is never picked.
                float maxDis = 100; target = null;

                foreach (var col in cols)
                {
                    // Each collider on the layer must carry IEnemy, and the choice looks only at
                    // distanceToEnd.
                    IEnemy ienemy = col.GetComponent<IEnemy>();
                    if(ienemy.distanceToEnd < maxDis) {
                        maxDis = ienemy.distanceToEnd;
                        target = col;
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
        void AttackOpponent(GameObject opponent)
        {
            this.opponent = opponent;
            skeletonAnimation.AnimationState.SetAnimation(1, stateSuperAttack, false);
            // As with the around attack, the empty animation queued after the clip's full duration
            // fades track 1 out over 0.2 seconds.
            skeletonAnimation.AnimationState.AddEmptyAnimation(1, 0.2f, skeletonAnimation.Skeleton.Data.FindAnimation(stateSuperAttack).Duration);
        }
        void Attack()
        {
            // opponent is filled by AttackOpponent, so an event before the first pick does nothing
            // and later events aim at the last picked target.
            if (opponent != null)
            {
                
                GameObject rocket = StaticFunc.PoolingObj(listRocket, rocketSource);
                rocket.SetActive(true);
                rocket.transform.position = posAttackRocket.position;             
                rocket.GetComponent<RocketChase>().Fire(opponent, damage,layerOpponent);
                AudioManager.PlaySoundStatic("TowerCannon_FireRocket");
            }
        }

        public void ResetParam()
        {
            if (superRocketControl != null)
                StopCoroutine(superRocketControl);
            skeletonAnimation.AnimationState.ClearTrack(1);
        }
    }
}
