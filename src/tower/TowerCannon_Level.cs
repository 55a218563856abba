/*
 * Drives one cannon level's Spine model and fires its shells. Attack stores the target and hit
 * settings in fields, then plays the attack clip once before going back to the idle loop. Each
 * attack event the clip emits is matched by index to a muzzle in posAttacks, and a pooled Cannon
 * is launched from there with the stored values. The fields hold only the latest call's values, so
 * events from an earlier clip use the newest target.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerCannon_Level : MonoBehaviour
    {
        [SerializeField] SkeletonAnimation skeletonAnimation;
        [SerializeField, SpineAnimation] string stateIdle;
        [SerializeField, SpineAnimation] string stateAttack;
        [SerializeField, SpineEvent] string[] eventAttacks;
        [SerializeField] Transform[] posAttacks;
        [SerializeField] GameObject cannonSource;
        GameObject opponent;
        float damage;
        float ranger;
        bool stun;
        System.Action onCollision;
        LayerMask layerOpponent;
        int level;
        List<GameObject> listCannon = new List<GameObject>();
        void Start()
        {
            skeletonAnimation.AnimationState.SetAnimation(0, stateIdle, true);
            skeletonAnimation.AnimationState.Event += SkeletonAnimation_AnimationState_Event;
        }
        private void SkeletonAnimation_AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
        {
            // eventAttacks and posAttacks are parallel arrays: event i launches from muzzle i, so
            // posAttacks needs at least as many entries as eventAttacks.
            for (int i = 0; i < eventAttacks.Length; i++)
            {
                if (e.Data.Name == eventAttacks[i])
                {
                    // Shells are reused from listCannon through StaticFunc.PoolingObj, with
                    // cannonSource as the template.
                    GameObject cannon = StaticFunc.PoolingObj(listCannon, cannonSource);
                    cannon.SetActive(true);
                    cannon.transform.position = posAttacks[i].position;
                    Cannon cannonC = cannon.GetComponent<Cannon>();
                    cannonC.ranger = ranger;
                    cannonC.stun = stun;
                    cannonC.Fire(opponent.transform, layerOpponent, damage, onCollision);
                    AudioManager.PlaySoundStatic(level == 1 ? "TowerCannon_FireLevel1" : "TowerCannon_FireNormal");
                }
            }

        }

        public void Attack(int level, GameObject opponent, LayerMask layerOpponent, float damage, float ranger, bool stun, System.Action onCollision)
        {
            this.level = level;
            this.opponent = opponent;
            this.layerOpponent = layerOpponent;
            this.damage = damage;
            this.ranger = ranger;
            this.stun = stun;
            this.onCollision = onCollision;

            skeletonAnimation.AnimationState.SetAnimation(0, stateAttack, false);
            // Queued with zero delay after the non-looping attack clip, so idle resumes as soon as
            // that clip ends.
            skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);

            if (level == 1)
                AudioManager.PlaySoundStatic("TowerCannon_GetCannonLevel1");
        }
    }
}
