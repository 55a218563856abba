/*
 * Builds parallel lanes along a path whose corner points are the child transforms, in child order.
 * Each lane is a list of points, one per child. Awake builds them once; OnDrawGizmos rebuilds and
 * draws them in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace road
{
    public class Road_Data : MonoBehaviour
    {
        public TypeCharacterMove typeMove;
        private List<Vector3>[]  listPoint;

        [SerializeField]
        private float radius = 1;

        /// <summary>
        /// With countRandomRoad at 3, this is (3 - 1) / 2 + 1 = 2 in integer math.
        /// </summary>
        private int noise => (countRandomRoad - 1) / 2 + 1;

        public List<Vector3>[] ListPoint => listPoint;

        private int countRandomRoad => 3;

        private void Awake()
        {
            // Fixes the lane order: index 0 is the center, then each offset lane comes as a left
            // and right pair.
            listPoint = GetRoad().ToArray();
        }

        private List<List<Vector3>> GetRoad()
        {
            List<List<Vector3>> rt = new List<List<Vector3>>();
            rt.Add(CreatePoint(0, 0));

            // With noise 2 the loop runs once, adding lanes offset by radius / 2 on each side, for
            // three lanes in total.
            for (int i = 1; i < noise; i++)
            {
                rt.Add(CreatePoint(radius * i / noise, 1));
                rt.Add(CreatePoint(radius * i / noise, -1));
            }

            return rt;
        }

        /// <summary>
        /// signal +1 offsets to the left of the direction of travel, via the normal (-y, x), and -1
        /// to the right. A radius of 0 returns the child positions unchanged.
        /// </summary>
        private List<Vector3> CreatePoint(float radius, int signal)
        {
            List<Vector3> rt    = new List<Vector3>();
            float         count = transform.childCount;
            // A path with fewer than three children produces an empty lane.
            if (count > 2)
            {
                for (int i = 0; i < count; i++)
                {
                    if (i == 0 || i == count - 1)
                    {
                        //point[0] = start point;
                        Vector2 current = Vector2.zero;
                        Vector2 nextPos = Vector2.zero;

                        Vector2 trend = Vector2.zero;
                        // End points are offset across their single segment. At the last point,
                        // current - previous keeps the direction of travel.
                        if (i < count - 1)
                        {
                            current = transform.GetChild(i).position;
                            nextPos = transform.GetChild(i + 1).position;
                            trend   = nextPos - current;
                        } else
                        {
                            current = transform.GetChild(i).position;
                            nextPos = transform.GetChild(i - 1).position;
                            trend   = current - nextPos;
                        }


                        trend.Normalize();
                        Vector2 normal      = new Vector2(-trend.y, trend.x);
                        // Offsets perpendicular to that segment's direction.
                        Vector2 realPoint   = current + normal * signal * radius;
                        rt.Add(realPoint);
                    } else
                    {
                        Vector2 prevPos  = transform.GetChild(i - 1).position;
                        Vector2 current  = transform.GetChild(i).position;
                        Vector2 nextPos  = transform.GetChild(i + 1).position;
                        // The result is in 0 to 180 degrees; the Vector2 values convert to Vector3
                        // here.
                        float   angle    = Vector3.Angle(prevPos - current, nextPos - current);
                        float   halfAngle     = angle / 2;
                        // The corner offset grows as the corner angle narrows. With an angle of
                        // 90° it is radius / (sin45 · cos45) = 2 × radius. A straight (180°) or
                        // folded (0°) corner divides by zero or near zero; the absolute value keeps
                        // the float cosine of a straight corner, slightly below zero, from stepping
                        // backwards.
                        float   distanceToPoint = radius / Mathf.Abs(Mathf.Sin(halfAngle * Mathf.Deg2Rad) *
                                                                    Mathf.Cos(halfAngle * Mathf.Deg2Rad));
                        // MoveTowards stops at the neighbour if the segment is shorter than the
                        // distance.
                        Vector2 point1     = Vector2.MoveTowards(current, nextPos, distanceToPoint);
                        Vector2 point2     = Vector2.MoveTowards(current, prevPos, distanceToPoint);
                        // This chord between the two legs sets the offset direction. With radius 0
                        // both points equal current, the trend normalizes to zero and the point
                        // stays put.
                        Vector2 trend      = point1 - point2;
                        trend.Normalize();
                        Vector2 normal     = new Vector2(-trend.y, trend.x);
                        // Example: with path (0,0), (1,0), (1,1) and lane radius 0.5, the distance
                        // is 1. The chord runs from (0,0) to (1,1), so the normal is (-0.707,
                        // 0.707) and the lane point is (0.646, 0.354).
                        Vector2 realPoint  = current + normal * signal * radius;
                        rt.Add(realPoint);
                    }
                }
            }

            return rt;
        }

        private void OnDrawGizmos()
        {
            // Recomputed on every gizmo draw from the current child positions, replacing the
            // stored lanes.
            listPoint = GetRoad().ToArray();
            if (listPoint == null)
            {
                return;
            }

            for (int i = 0; i < listPoint.Length; i++)
            {
                // Draws each lane as a polyline through its consecutive points.
                for (int j = 0; j < listPoint[i].Count - 1; j++)
                {
                    Gizmos.DrawLine(listPoint[i][j], listPoint[i][j + 1]);
                }
            }
        }
    }
}
