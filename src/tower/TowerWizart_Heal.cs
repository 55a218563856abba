/*
 * Gives a level 4 wizard a healing aura. HealAction shows a circle sized to the heal range and
 * then starts a loop. Once a second, the loop heals by hpHeal every character in range that
 * isCanHeal allows and attaches a heal effect to it. The circle is skipped when another tower of
 * the same type on the same land slot is already at level 4. ResetParam only hides the circle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerWizart_Heal : MonoBehaviour
    {
        [SerializeField] GameObject healCircleSource;
        TowerWizart_Control towerWizart_Control;
        GameObject healCircle;
        [SerializeField] LayerMask layerOpp;
        void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        Vector3 posHeal { get { return towerWizart_Control.iTowerLand.position; } }
        public void HealAction()
        {
            bool create = true;
            // When a same-type tower other than this one on the land slot is at level 4, no circle
            // is created or shown, but the heal loop below still starts.
            ITower tower_old = towerWizart_Control.iTowerLand.listTower.Find((x) => x.TypeTower == towerWizart_Control.TypeTower && x != GetComponent<ITower>());
            if(tower_old != null && tower_old.Level == 4) {
                create = false;
            }
            if (create) {
                if (!healCircle)
                {
                    // Instantiated once and reused on later calls.
                    healCircle = Instantiate(healCircleSource);
                }
                healCircle.SetActive(true);
                healCircle.transform.position = posHeal + new Vector3(0, 0, 5);
            }           
            // Assigning the property to itself runs its setter, which sizes the circle to the heal
            // diameter. A rangerHeal of 1.5 makes it 3 by 3.
            ranger = ranger;
            StartCoroutine(HealControl());
        }
        float timeAttack { get { return 1; } }
        float ranger {
            get
            {
                return ((TowerData_Wizart)towerWizart_Control.towerData).rangerHeal;
            }
            set
            {
                // Only the circle's size is written. The getter always reads the tower data, so
                // the value passed in is not stored.
                if (healCircle)
                    healCircle.GetComponentInChildren<SpriteRenderer>().size = Vector2.one * value * 2;
            }
        }
        public float hpHeal { get { return ((TowerData_Wizart)towerWizart_Control.towerData).hpHeal; } }
        LayerMask layerOpponent { get { return layerOpp; } }
        IEnumerator HealControl()
        {
            WaitForSeconds waitHeal = new WaitForSeconds(timeAttack);
            while (true)
            {
                Collider2D[] cols = Physics2D.OverlapCircleAll(posHeal, ranger, layerOpp);
                for (int i = 0; i < cols.Length; i++)
                {
                    if (AcceptOpponent(cols[i].gameObject))
                    {
                        HealOpponent(cols[i].gameObject);
                    }
                }
                yield return waitHeal;
            }
        }
        bool AcceptOpponent(GameObject opponent)
        {
            ICharacter_Healthy icharacter = opponent.GetComponent<ICharacter_Healthy>();
            return Vector3.Distance(opponent.transform.position, posHeal) <= ranger && icharacter.isCanHeal();
        }
        void HealOpponent(GameObject opponent)
        {
            ICharacter icharacter = opponent.GetComponent<ICharacter>();
            icharacter.Heal(hpHeal);
            GameObject eff = CallEffect.Call(9);
            eff.SetActive(true);
            eff.transform.SetParent(opponent.transform);
            eff.transform.position = opponent.transform.position + new Vector3(0, 0, -0.1f);
            // When the healed character dies, the effect is unparented if it is still attached, so
            // it does not stay on the dead object.
            opponent.GetComponent<ICharacter>().AddEventOnDie(() => {if (eff.transform.parent == opponent.transform) eff.transform.SetParent(null); })
            ;
        }
        public void ResetParam() {
            if(healCircle != null)
                healCircle.SetActive(false);
        }
    }
}
