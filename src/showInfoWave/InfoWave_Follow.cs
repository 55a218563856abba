/*
 * Keeps the panel beside a target, re-anchoring every frame and whenever the target is set.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_Follow : MonoBehaviour {
        [SerializeField] private Transform posCam;
        private Transform target;
        private Vector3 offset;
        public void Follow(Transform target){
            this.target = target;
            Anchor();
        }
        private void Update() {
            Anchor();
        }

        private void Anchor(){
            if(target){
                transform.position = GetPositionFollow(target.transform.position);
            }
        }
        private Vector3 GetPositionFollow(Vector3 posTarget){
            // The panel goes on the side toward the camera: a target at x -2 with the camera at 0
            // gets +4, landing at x 2. The y and z offsets stay zero.
            offset.x = (posTarget.x < posCam.position.x)? 4 : -4;
            return posTarget + offset;
        }
    }
}
