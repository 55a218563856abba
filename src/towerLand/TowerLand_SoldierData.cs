/*
 * Keeps a plot's soldiers in formation around a flag point. Adding or removing a soldier, or
 * moving the flag, recomputes the slots on an ellipse through GetListPosSoldier and sends soldiers
 * to them through SortSoldier. Slot i belongs to the soldier at list index i, and new soldiers are
 * inserted at index 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace towerLand
{
    public class TowerLand_SoldierData : MonoBehaviour
    {
        [SerializeField]
        private Transform posInitSoldier;
        private Vector3 posF;
        private List<ISoldier> listSoldier = new List<ISoldier>();
        private List<Vector3> listPos = new List<Vector3>();

        public List<ISoldier> ListSoldier { get { return listSoldier; } }
        /// <summary>
        /// Moving the flag makes every soldier walk, including those that are attacking.
        /// </summary>
        public Vector3 posFlagSoldier { get { return posF; } set { posF = value; SortSoldier(true, null); } }
        private void Start()
        {
            ResetParam();
        }
        public void ResetParam()
        {
            // FindFlag runs before the list is cleared, so soldiers still listed are sent to the
            // initial flag position first.
            FindFlag();
            listSoldier.Clear();
        }
        void FindFlag()
        {
            Vector3 t = posInitSoldier.position;
            // z is set equal to y, the same rule the formation offsets follow.
            t.z = t.y;
            posFlagSoldier = t;
        }
        public void AddSoldier(ISoldier iSoldier)
        {
            // Inserting at the front gives the newcomer slot 0 and shifts every other soldier one
            // slot along.
            listSoldier.Insert(0, iSoldier);
            SortSoldier(false, iSoldier);
        }
        public void RemoveSoldier(ISoldier iSoldier)
        {
            listSoldier.Remove(iSoldier);
            SortSoldier(false, iSoldier);
        }
        public void SelectAllSoldier(bool selected)
        {
            for (int i = 0; i < listSoldier.Count; i++)
            {
                listSoldier[i].Selected(selected);
            }
        }
        void SortSoldier(bool mustMove, ISoldier iSol)
        {
            GetListPosSoldier(listPos, listSoldier.Count);
            for (int i = 0; i < listSoldier.Count; i++)
            {
                ISoldier iSoldier = listSoldier[i];
                Vector3 posEnd = posFlagSoldier + listPos[i];
                // Without mustMove, attacking soldiers keep their place; idle ones and iSol are
                // reassigned.
                if (mustMove || !iSoldier.isAttacking || iSoldier == iSol)
                {
                    iSoldier.SetCanAttack(false);
                    iSoldier.StopAction();
                    // Attacks are disabled while the soldier walks. posStand records where it was
                    // sent, and on arrival it goes idle and may attack again.
                    iSoldier.posStand = iSoldier.MoveTo(posEnd, (bool a) => {
                        iSoldier.IdleAction();
                        iSoldier.SetCanAttack(true);
                    });
                }     
            }
        }
        /// <summary>
        /// Fills listPoint with offsets on a flattened circle, with y halved and copied into z. One
        /// soldier gets a point at the flag, and two get 45 and 225 degrees. Four get 90, 180, 270
        /// and 360 degrees. Odd counts above 3 add a center point and spread the rest, so five get
        /// the center plus 180, 270, 360 and 450 degrees.
        /// </summary>
        void GetListPosSoldier(List<Vector3> listPoint, int countSoldier)
        {
            listPoint.Clear();
            float startAngle = 45;
            float radius = 0.3f;
            float numberSoldier = countSoldier;
            if (numberSoldier == 1)
            {
                radius = 0;
            }
            if (numberSoldier == 2)
            {
                // The radius is 0.3 for every count except 1.
                radius = 0.3f;
            }
            if (numberSoldier % 2 == 1)
            {
                if (numberSoldier > 3)
                {
                    listPoint.Add(Vector3.zero);
                    numberSoldier--;
                }
                startAngle += 90;
            }
            if (numberSoldier == 4)
            {
                startAngle += 45;
            }
            float angle = startAngle;
            while (angle < 360 + startAngle)
            {
                float radians = angle * Mathf.Deg2Rad;
                float i = Mathf.Cos(radians);
                float j = Mathf.Sin(radians);
                j *= 0.5f;
                listPoint.Add(new Vector3(i, j, j) * radius);
                // 3 soldiers give 120 degree steps from 135 degrees. Zero soldiers give an
                // infinite step, so a single point.
                angle += 360 / numberSoldier;
            }
        }
    }
}
