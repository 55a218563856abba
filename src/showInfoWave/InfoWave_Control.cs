/*
 * Front for the wave info panel. It sizes the board, fills the enemy entries, attaches the panel
 * to a target and shows or hides it. Each job is delegated to a sibling component fetched in
 * Awake.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_Control : MonoBehaviour {
        private InfoWave_SetupBoard infoWave_SetupBoard;
        private InfoWave_SetupInfo infoWave_SetupInfo;
        private InfoWave_Follow infoWave_Follow;
        private void Awake() {
            infoWave_SetupBoard = GetComponent<InfoWave_SetupBoard>();
            infoWave_SetupInfo = GetComponent<InfoWave_SetupInfo>();
            infoWave_Follow = GetComponent<InfoWave_Follow>();
        }

        public void SetSize(int x , int y){
            infoWave_SetupBoard.SetSize(x , y);
        }
        public void SetUpInfo(InfoItemEmemyInWave[] infos){
            infoWave_SetupInfo.SetUpInfo(infos);
        }
        public void FollowTarget(Transform target){
            infoWave_Follow.Follow(target);
        }
        public void Active(bool active){
            // Hiding the panel also stops InfoWave_Follow's Update while it is inactive.
            gameObject.SetActive(active);
        }
    }
}
