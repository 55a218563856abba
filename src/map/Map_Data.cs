/*
 * Holds map lookups that are built lazily on first use: tower lands found by scanning the scene,
 * and roads grouped by movement type from the children of allRoad.
 */
using System.Collections.Generic;
using towerLand;
using UnityEngine;

namespace map
{
    public class Map_Data : MonoBehaviour {
        [SerializeField] private GameObject allRoad;
        [SerializeField] private Transform posInitHero;
        /// <summary>
        /// Each movement type maps to a list with one entry per road; each entry is that road's
        /// ListPoint array of point lists.
        /// </summary>
        private Dictionary<TypeCharacterMove ,List<List<Vector3>[]>> allListRoad = new Dictionary<TypeCharacterMove, List<List<Vector3>[]>>();
        private List<ITowerLand>  listTowerLand = new List<ITowerLand>();
        public Dictionary<TypeCharacterMove ,List<List<Vector3>[]>> ListRoad{
            get{
                if(allListRoad.Count == 0)GetAllRoad();
                return allListRoad;
            }
        }

        public List<ITowerLand> ListTowerLand{
            get{
                // An empty list triggers a scan, so a scene with no tower lands is rescanned on
                // every access. FindObjectsOfType returns active objects only.
                if(listTowerLand.Count == 0){
                    GetListTowerLand();
                }
                return listTowerLand;
            }
        }

        private void GetListTowerLand(){
            towerLand.TowerLand[] towerLands = FindObjectsOfType<towerLand.TowerLand>();
            for(int i=0; i<towerLands.Length; i++){
                listTowerLand.Add(towerLands[i].GetComponent<ITowerLand>());
            }
        }

        private void GetAllRoad(){
            // Only direct children are read, and each must carry an IRoad. Two walking roads and
            // one flying road give a walk key with two entries and a fly key with one.
            for(int i=0; i< allRoad.transform.childCount; i++){
                IRoad iRoad = allRoad.transform.GetChild(i).GetComponent<IRoad>();
                if(!allListRoad.ContainsKey(iRoad.typeMove)){
                    allListRoad.Add(iRoad.typeMove , new List<List<Vector3>[]>());
                }
                allListRoad[iRoad.typeMove].Add(iRoad.ListPoint);
            }
        }
        public Transform PosInitHero{
            get{return posInitHero;}
        }
    }
}
