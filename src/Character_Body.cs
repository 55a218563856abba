/*
 * Exposes a character's center transform and body width, and turns the body to face a point.
 */
using UnityEngine;

public class Character_Body : MonoBehaviour
{
    [SerializeField] Transform body;
    [SerializeField] Transform centerTrans;
    public Transform center { get { return centerTrans; } }
    [SerializeField] float size;
    public float sizeBody { get { return size; } }

    public void RotateFollow(Vector2 posTarget)
    {
        // Y rotation 0 faces right and 180 faces left, and a target at the same x counts as left.
        body.rotation = Quaternion.Euler(0, posTarget.x > transform.position.x ? 0 : 180, 0);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // The gizmo draws the body width as a horizontal line centered on the object.
        Gizmos.DrawLine(transform.position - new Vector3(sizeBody / 2, 0), transform.position + new Vector3(sizeBody / 2, 0));
    }
}
