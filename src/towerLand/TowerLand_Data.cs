/*
 * Holds a plot's state: the tower stack, the combined range with its change callback, the
 * accumulated cost and the tower types this plot refuses.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;

namespace towerLand
{
    public class TowerLand_Data : MonoBehaviour
    {
        private float r = 0;
        public System.Action<float> onChangeRanger { get; set; }
        /// <summary>
        /// The callback receives the new value before r changes, so reading ranger inside it still
        /// returns the old value.
        /// </summary>
        public float ranger { get { return r; } set { if (onChangeRanger != null) { onChangeRanger(value); } r = value; } }
        public List<ITower> listTower
        {
            get; set;
        }
        public Vector3 postion { get { return transform.position; } }
        [SerializeField]
        private List<TypeTower> listTowerBlock = new List<TypeTower>();
        public List<TypeTower> ListTowerBlock { get { return listTowerBlock; } }
        private void Awake()
        {
            // The list is created in Awake, so other components must not read listTower before
            // this runs.
            listTower = new List<ITower>();
        }
        public void ResetParam()
        {
            ranger = 0f;
            listTower.Clear();
            cost = 0;
        }
        public int cost { get; set; }
    }
}
