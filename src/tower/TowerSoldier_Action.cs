/*
 * Keeps a soldier tower's garrison filled. Action spawns maxCountSoldier pooled soldiers, each
 * registered with both this tower and its land. Each death unregisters that soldier and schedules
 * a replacement after timeReborn. CreateFullSoldier cancels pending replacements and tops up at
 * once, and LevelSoldier pushes a level to living soldiers and to those created later.
 */
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerSoldier_Action : Tower_Action
    {
        [SerializeField]
        private GameObject soldierSource;
        private int levelSoldier;
        private Tower_Control tower_Control;
        private List<GameObject> listSoldier = new List<GameObject>();
        private List<ISoldier> listISoldier = new List<ISoldier>();
        /// <summary>
        /// Three soldiers once LevelInit is above 2, otherwise two.
        /// </summary>
        private int maxCountSoldier { get { return tower_Control.LevelInit > 2 ? 3 : 2; } }
        /// <summary>
        /// The respawn delay reuses the tower's attack time.
        /// </summary>
        private float timeReborn { get { return tower_Control.towerData.timeAttack; } }
        public int LevelSoldier { get { return levelSoldier; } set {
                for (int i = 0; i < listISoldier.Count; i++)
                {
                    listISoldier[i].Level = value;
                }
                levelSoldier = value;
            } }
        public List<ISoldier> ListISoldier { get { return listISoldier; } }
        protected override void Awake()
        {
            base.Awake();
            tower_Control = GetComponent<Tower_Control>();
        }
        private void OnDisable()
        {
            // Drops any scheduled CreateSoldier, so a disabled tower does not respawn soldiers.
            CancelInvoke();
        }
        public override void Action()
        {
            base.Action();
            for (int i = 0; i < maxCountSoldier; i++)
            {
                CreateSoldier();
            }
        }
        private void CreateSoldier()
        {
            GameObject soldier = StaticFunc.PoolingObj(listSoldier, soldierSource);
            soldier.SetActive(true);
            soldier.transform.position = transform.position;
            soldier.transform.SetParent(transform);
            ISoldier iSoldier = soldier.GetComponent<ISoldier>();
            iSoldier.iTowerLand = tower_Control.iTowerLand;
            iSoldier.iTowerSoldier = GetComponent<ITowerSoldier>();
            iSoldier.Init();
            iSoldier.Level = LevelSoldier;
            // The handler captures this soldier, so a death removes the soldier that died and
            // schedules one new CreateSoldier by name through Invoke.
            iSoldier.AddEventOnDie(() =>
            {
                RemoveSoldier(iSoldier);
                Invoke("CreateSoldier", timeReborn);
            });
            // This is overwritten on each creation, so it refers to the most recently created
            // soldier.
            tower_Control.iAdditionMoveSoldierManager = soldier.GetComponent<AdditionMoveSoldier>();
            AddSoldier(iSoldier);
        }
        private void AddSoldier(ISoldier iSoldier)
        {
            // The land's list is the one that places soldiers in formation around the flag.
            tower_Control.iTowerLand.AddSoldier(iSoldier);
            listISoldier.Add(iSoldier);
        }
        private void RemoveSoldier(ISoldier iSoldier)
        {
            tower_Control.iTowerLand.RemoveSoldier(iSoldier);
            listISoldier.Remove(iSoldier);
        }
        public void DestroyAllSoldier()
        {
            for (int i = 0; i < listISoldier.Count; i++)
            {
                listISoldier[i].DestroyCharacter();
            }
            // DestroyCharacter is called on each soldier before the list is cleared; the land's
            // soldier list is not changed here.
            listISoldier.Clear();
        }
        public void CreateFullSoldier()
        {
            // Cancelling first keeps a pending respawn from later pushing the count past the
            // maximum. With one soldier alive and a maximum of 2, one soldier is made now and none
            // later.
            CancelInvoke();
            for (int i = listISoldier.Count; i < maxCountSoldier; i++)
            {
                CreateSoldier();
            }
        }
    }
}
