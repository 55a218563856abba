/*
 * Implements the road interfaces by forwarding lanes and move type to the Road_Control on the same
 * object.
 */
using System.Collections.Generic;
using road;
using UnityEngine;

namespace road
{
    public class Road_Sub : MonoBehaviour, IRoad,IRoad_Data
    {
        private Road_Control road_Control;

        private void Awake()
        {
            road_Control = GetComponent<Road_Control>();
        }

        /// <summary>
        /// Returns whatever Road_Data built in its Awake.
        /// </summary>
        public List<Vector3>[] ListPoint => road_Control.ListPoint;
        
        public TypeCharacterMove typeMove => road_Control.typeMove;
    }
}
