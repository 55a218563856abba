/*
 * Draws an editor gizmo sphere of radius r and color c at this object's position.
 */
using UnityEngine;

public class Point : MonoBehaviour
{
    [SerializeField] float r = default;
    [SerializeField] Color c = Color.white;

    void OnDrawGizmos()
    {
        Gizmos.color = c;
        Gizmos.DrawSphere(transform.position, r);
    }
}
