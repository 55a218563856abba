/*
 * Draws listPoint as an editor gizmo polyline while this object is selected. Consecutive points
 * are joined by lines. The first point gets a blue sphere, the last a red one, and the rest
 * spheres in the line colour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DrawCollider2D
{
    [RequireComponent(typeof(PolygonCollider2D))]
    public class DrawCollider2D : MonoBehaviour
    {
        private Color cLine = new Color32(141, 233, 135, 255);
        private Color cStart = Color.blue;
        private Color cEnd = Color.red;
        public List<Vector2> listPoint = new List<Vector2>();
        private void OnDrawGizmosSelected()
        {
            if (listPoint.Count > 0)
            {
                // Walks from the last index down to 1, drawing segment i to i-1 and a sphere at i.
                // Index 0 gets its sphere after the loop, so a single point shows only the blue
                // sphere.
                for (int i = listPoint.Count - 1; i > 0; i--)
                {
                    Gizmos.color = cLine;
                    Vector2 p1 = listPoint[i];
                    Vector2 p2 = listPoint[i - 1];
                    Gizmos.DrawLine(p1, p2);
                    if (i == listPoint.Count - 1)
                    {
                        Gizmos.color = cEnd;
                    }
                    Gizmos.DrawSphere(p1, 0.1f);
                }
                Gizmos.color = cStart;
                Gizmos.DrawSphere(listPoint[0], 0.1f);
            }
        }
    }
}
