/*
 * Copies y into z so that z orders objects by height. This runs on every gizmo draw in the editor,
 * and each frame at runtime only when runTime is set.
 */
using UnityEngine;

public class InitPosition2D : MonoBehaviour
{
    [SerializeField] private bool runTime;
    private void Update()
    {
        if (runTime == true)
        {
            Vector3 pos = transform.position;
            pos.z = pos.y;
            transform.position = pos;
        }
    }
    private void OnDrawGizmos()
    {
        Vector3 pos = transform.position;
        pos.z = pos.y;
        transform.position = pos;
    }
}
