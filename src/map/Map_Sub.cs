/*
 * Serves as a static access point to map data. Each Awake sets Instance, and every member reads
 * through the Map_Control on the same object.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;

namespace map
{
    public class Map_Sub : MonoBehaviour
    {
        private Map_Control map_Control;

        public static Map_Sub Instance = null;

        private void Awake()
        {
            Instance = this;
            map_Control = GetComponent<Map_Control>();
        }

        public List<ITowerLand> ListTowerLand => map_Control.ListTowerLand;

        /// <summary>
        /// Indexes move type, then road, then lane. A type missing from the dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public List<Vector3> GetPointsInRoad(TypeCharacterMove typeMove, int indexRoad, int indexLane) =>
            ListRoad[typeMove][indexRoad][indexLane];

        /// <summary>
        /// Counts the roads for one move type. This is the valid range for indexRoad above.
        /// </summary>
        public int maxRoad(TypeCharacterMove typeMove) => ListRoad[typeMove].Count;

        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad => map_Control.ListRoad;

        public void HintBuildTower(TypeTower typeTower, bool hint) => map_Control.HintBuildTower(typeTower, hint);

        public void HintHellFire(bool hint) => map_Control.HintHellFire(hint);

        public Transform PosInitHero => map_Control.PosInitHero;
    }
}
