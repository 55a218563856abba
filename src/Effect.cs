/*
 * Keeps an object alive for a timed life that only Life can start or extend; once the time runs
 * out, Update deactivates the object.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    bool action = false;
    float time = 0;
    public void Life(float timeLife)
    {
        // A shorter life is ignored: with 2 s left, Life(1) changes nothing.
        if (timeLife > time)
        {
            time = timeLife;
            action = true;
        }
    }
    void Off()
    {
        action = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (action == true)
        {
            if (time > 0)
                time -= Time.deltaTime;
            else
                Off();
        }
    }
}
