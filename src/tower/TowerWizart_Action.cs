/*
 * Wizard strike for the basic attack loop: each attack starts a coroutine that chains lightning
 * from the tower through enemies near the target. It gathers enemies within half the tower's range
 * of the target and sorts them nearest first. It then strikes up to two of them, or three from
 * level 3, one after another. Each bolt deals damage, and with LevelInit upgrades also calls Slow
 * and HitRange. A bolt follows its victim until it deactivates, and the next bolt starts where the
 * last one ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerWizart_Action : TowerAttack_Action
    {
        [SerializeField] GameObject lightningSource;
        [SerializeField] Transform posAttack;
        List<GameObject> listLightning = new List<GameObject>();
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);           
            StartCoroutine(LightningAction());
        }
        float damage { get { return tower_Control.towerData.damage * xDamageHellFire; } }
        /// <summary>
        /// LevelInit above 1 makes the interval 15 percent longer, so a base of 1 second becomes
        /// 1.15.
        /// </summary>
        protected override float timeAttack { get { return base.timeAttack * (tower_Control.LevelInit > 1 ? 1.15f : 1f); } }
        int countAttack { get { return tower_Control.Level < 3 ? 2 : 3; } }
        IEnumerator LightningAction()
        {
            float r = ranger / 2;
            // root is fixed at the target's position when the strike begins. Later distance checks
            // use this point even as enemies move.
            Vector3 root = this.opponent.transform.position;
            Collider2D[] cols = Physics2D.OverlapCircleAll(root, r, layerOpponent);
            List<Collider2D> listCols = new List<Collider2D>(cols);
            listCols.Sort(delegate (Collider2D x, Collider2D y)
            {
                return Vector3.Distance(root, x.transform.position).CompareTo(Vector3.Distance(root, y.transform.position));
            });
            Vector3 posAttack = this.posAttack.position;

            AudioManager.PlaySoundStatic("TowerWizart_Attack");
            int countLeft = countAttack;
            for (int i = 0; i < listCols.Count; i++)
            {
                ICharacter_Healthy icharacter_Healthy = listCols[i].GetComponent<ICharacter_Healthy>();
                // countLeft limits how many enemies are struck; dead ones are skipped without using up
                // a link.
                if (countLeft > 0 && icharacter_Healthy.isLife() && Vector3.Distance(listCols[i].transform.position, root) < r)
                {
                    countLeft--;
                    GameObject opponent = listCols[i].gameObject;
                    GameObject lightning = StaticFunc.PoolingObj(listLightning, lightningSource);
                    lightning.SetActive(true);
                    lightning.transform.position = posAttack;
                    SpriteRenderer renderer = lightning.GetComponent<SpriteRenderer>();
                    ICharacter_Body body = opponent.GetComponent<ICharacter_Body>();
                    ICharacter_Receive icharacter = opponent.GetComponent<ICharacter_Receive>();
                    icharacter.Hit(damage,null,0);
                    if (tower_Control.LevelInit > 0)
                    {
                        icharacter.Slow(2f, 0.75f);
                    }
                    if (tower_Control.LevelInit > 2)
                    {
                        // HitRange receives 2 percent of the victim's max HP, for example 10 for
                        // an enemy with 500 HP.
                        icharacter.HitRange(icharacter_Healthy.MaxHp * .02f, 2);
                    }
                    Vector3 posEnd = body.center.position;
                    bool follow = true;
                    // Bolts run one at a time: this loop yields each frame until the pooled bolt
                    // deactivates, so the next link waits for it. Once the victim dies, posEnd
                    // stays at its last position.
                    while (lightning.activeSelf)
                    {
                        if (!icharacter_Healthy.isLife())
                            follow = false;
                        if (follow)
                            posEnd = body.center.position;
                        lightning.LookAt(posEnd);
                        // The sprite is stretched to the bolt's length, with a fixed height of
                        // 0.5.
                        renderer.size = new Vector2(Vector2.Distance(posAttack, posEnd), 0.5f);
                        yield return null;
                    }
                    // The next bolt starts from where this one ended, which forms the chain.
                    posAttack = posEnd;
                }
            }
        }
    }
}
