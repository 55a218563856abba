/*
 * Front over Map_Data, fetched in Awake from the same GameObject. It exposes the map's tower
 * lands, roads and hero spawn point, and broadcasts build and hell-fire hints to every tower land.
 */
using System.Collections.Generic;
using UnityEngine;

namespace map
{
    public class Map_Control : MonoBehaviour {
        private Map_Data map_Data;
        private void Awake() {
            map_Data = GetComponent<Map_Data>();
        }

        public List<ITowerLand> ListTowerLand => map_Data.ListTowerLand;
        public Dictionary<TypeCharacterMove , List<List<Vector3>[]> > ListRoad => map_Data.ListRoad;

        public void HintBuildTower(tower.TypeTower typeTower , bool hint){
            for(int i=0 ;i< ListTowerLand.Count; i++){
                ListTowerLand[i].HintBuild(typeTower , hint);
            }
        }
        public void HintHellFire(bool hint){
            for(int i=0 ;i< ListTowerLand.Count; i++){
                ListTowerLand[i].HintHellFire(hint);
            }
        }
        public Transform PosInitHero => map_Data.PosInitHero;
    }
}
