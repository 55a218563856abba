/*
 * Arrows come from the pool in listArrow, and each starts at posAttack with its own random delay
 * of 0 to 0.5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires a 20-arrow volley from one point.
/// </summary>
public class HeroFireArrowFullMap : MonoBehaviour
{
    [SerializeField]
    private Transform posAttack;
    [SerializeField]
    private GameObject arrowSource;
    List<GameObject> listArrow = new List<GameObject>();
    public void Attack(Enemy_Control[] enemies)
    {
        // Each call fires 20 arrows. Arrow i targets enemy i while enemies remain, and the rest
        // land on random points in x -3..3 and y -2..2. With 5 enemies, 5 arrows are aimed and 15
        // are random; enemies past the 20th get no arrow.
        for (int i = 0; i < 20; i++)
        {
            GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
            arrow.SetActive(true);
            arrow.transform.position = posAttack.position;
            Arrow arrowComponent = arrow.GetComponent<Arrow>();
            float timeDelay = Random.Range(0f, 0.5f);
            if (i < enemies.Length)
            {
                arrowComponent.Fire(enemies[i].gameObject, enemies[i].Hp, null, timeDelay);
            }
            else
            {
                arrowComponent.Fire(new Vector3(Random.Range(-3f,3f), Random.Range(-2f, 2f)), timeDelay);
            }
        }
    }
}
