/*
 * Exposes a road's lanes and move type, read from the Road_Data on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace road
{
    public class Road_Control : MonoBehaviour
    {
        private Road_Data road_Data;

        private void Awake()
        {
            road_Data = GetComponent<Road_Data>();
        }

        public List<Vector3>[] ListPoint => road_Data.ListPoint;

        public TypeCharacterMove typeMove => road_Data.typeMove;
    }
}
