using UnityEngine;

public class Particle : MonoBehaviour
{
    void Update()
    {
        // Advances every particle system below this object by unscaled time each frame, so effects
        // keep playing while timeScale is 0. Each system is advanced once, without its children,
        // since the recursion reaches them.
        SetUnscaleTimeParticle(transform);
    }
    void SetUnscaleTimeParticle(Transform target)
    {
        if (target.GetComponent<ParticleSystem>())
        {
            target.GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, false, false);
        }
        for (int i = 0; i < target.childCount; i++)
        {
            SetUnscaleTimeParticle(target.GetChild(i));
        }
    }
}
