/*
 * Prepares a soldier placed on the map. It resets the soldier through Soldier_Control, sets level
 * 1, records the stand position and moves the soldier there, then loops the idle animation.
 */
using UnityEngine;
using Spine.Unity;

namespace soldier
{
    public class SoldierInMap_Init : MonoBehaviour
    {
        [SerializeField, SpineAnimation]
        private string stateIdle;
        private Soldier_Control soldier_Control;

        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }
        public void Init(Vector3 pos)
        {
            soldier_Control.Init();
            soldier_Control.Level = 1;
            // The position is stored in posStand as well as applied to the transform, so the
            // soldier keeps it after moving.
            soldier_Control.posStand = pos;
            transform.position = pos;

            soldier_Control.CallAnimation(stateIdle, true);
        }
    }
}
