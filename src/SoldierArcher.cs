/*
 * Turns one archer toward a target, plays an attack animation, and fires a pooled arrow when
 * OnEventAttack runs. Attack stores the opponent, damage, skill index and hit callback in fields,
 * and OnEventAttack reads them later, so Attack must run first. Skill 1 takes an arrow from the
 * plain arrow pool, and skill 2 takes one from the fire arrow pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoldierArcher : MonoBehaviour
{
    [SerializeField] private Animator anim;
    [SerializeField] private Transform posAttack;
    [SerializeField] private GameObject arrowSource;
    [SerializeField] private GameObject arrowFireSource;

    private List<GameObject> listArrow = new List<GameObject>();
    private List<GameObject> listArrowFire = new List<GameObject>();

    private GameObject opponent;
    private float damage;
    private int skillIndex;
    private Action onCollision;
    
    private string stateFrontAttack = "FrontAttack";
    private string stateBehindAttack = "BehindAttack";

    public void Attack(GameObject opponent, float damage, int skillIndex, Action onCollision)
    {
        this.skillIndex = skillIndex;
        // Yaw 0 faces right when the opponent is further right on x. Yaw 180 mirrors the archer to
        // face left.
        var angleY = opponent.transform.position.x > transform.position.x ? 0 : 180;
        transform.rotation = Quaternion.Euler(0,angleY, 0);
        // Opponents higher on y than the archer get the behind animation; all others get the front
        // one.
        anim.Play(opponent.transform.position.y > transform.position.y ? stateBehindAttack : stateFrontAttack);
        this.opponent = opponent;
        this.damage = damage;
        this.onCollision = onCollision;
    }
    

    /// <summary>
    /// Uses whatever the most recent Attack stored, so each shot goes at the latest opponent with
    /// the latest damage and callback.
    /// </summary>
    void OnEventAttack()
    {
        GameObject arrow = null;
        if (skillIndex == 1)
        {
            arrow = StaticFunc.PoolingObj(listArrow,arrowSource);
        }else if (skillIndex == 2)
        {
            arrow = StaticFunc.PoolingObj(listArrowFire,arrowFireSource);   
        }
        arrow.SetActive(true);
        // The arrow is placed at posAttack before Fire, so it starts its flight from the archer's
        // attack point.
        arrow.transform.position = posAttack.position;
        arrow.GetComponent<IWeapon>().Fire(opponent, damage, onCollision, 0f);
        AudioManager.PlaySoundStatic("TowerArcher_Arrow");
    }
}
