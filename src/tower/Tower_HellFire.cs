/*
 * Makes the tower bounce when HellFire is called. It rises 0.2 plus 0.1 per index units at 3 units
 * per second, then returns to its start at 5 units per second, so index 2 gives a 0.4 unit rise.
 */
using System.Collections;
using UnityEngine;

namespace tower
{
public class Tower_HellFire : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    public virtual void HellFire(float timeHellFire, int index)
    {
        StartCoroutine(Bouncing(index));
    }

    IEnumerator Bouncing(int index)
    {
        var start = transform.localPosition;
        
        var end = start + new Vector3(0, 0.2f+ index*0.1f);
        while (transform.localPosition != end)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, end, 3f * Time.deltaTime);
            yield return null;
        }

        while (transform.localPosition != start)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, start, 5f * Time.deltaTime);
            
            yield return null;
        }
    }
}
}
