/*
 * Makes an object trail a target at a fixed offset for a limited time and then deactivates it.
 * FollowTarget arms the follow. Each frame, Update moves the object while condition, which must
 * not be null, returns true and time remains, and it stops as soon as either fails.
 */
using UnityEngine;

public class EffectFollow : MonoBehaviour
{
    Transform target = default;
    Vector3 offset = default;
    float time = default;
    System.Func<bool> condition = default;
    bool isFollow = false;
    public void FollowTarget(Transform target, Vector3 offset, float time, System.Func<bool> condition)
    {
        this.target = target;
        this.offset = offset;
        this.time = time;
        this.condition = condition;
        isFollow = true;
    }
    void Update()
    {
        if (isFollow)
        {
            if (condition() && time > 0)
            {
                transform.position = target.transform.position + offset;
                time -= Time.deltaTime;
            }
            else
            {
                isFollow = false;
                gameObject.SetActive(false);
            }
        }
    }
}
