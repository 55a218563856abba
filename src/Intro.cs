using UnityEngine;

/// <summary>
/// Map 1 opening; an animation event at the end of its clip calls Complete.
/// </summary>
public class Intro : MonoBehaviour
{
    [HideInInspector] public bool complete = false;

    void Complete()
    {
        complete = true;
    }
}
