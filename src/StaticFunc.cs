/*
 * Static helpers for object pooling, 2D point and line physics queries, and angle and chance math,
 * used without an instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticFunc : MonoBehaviour
{
    static GameObject allPooling = null;

    /// <summary>
    /// Reuses the first inactive object in listPooling, or else instantiates source under a shared
    /// parent (recreated if it is missing) and adds it to the list. Nothing is activated here, so
    /// the caller must activate the object or the next call returns it again.
    /// </summary>
    public static GameObject PoolingObj(List<GameObject> listPooling, GameObject source)
    {
        if (!allPooling)
            allPooling = new GameObject("All Poolling");
        for (int i = 0; i < listPooling.Count; i++)
        {
            if (listPooling[i].activeInHierarchy == false)
            {
                return listPooling[i];
            }
        }
        GameObject obj = Instantiate(source);
        obj.transform.SetParent(allPooling.transform);
        listPooling.Add(obj);
        return obj;
    }
    public static T GetObjAtPosition<T>(Vector2 pos)
    {
        Collider2D[] cols = Physics2D.OverlapPointAll(pos);
        if (cols != null)
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].GetComponent<T>() != null)
                {
                    return cols[i].GetComponent<T>();
                }
            }
        // Returns default when no overlapping collider has a T.
        return default;
    }
    public static bool HasCollider(Vector2 point, LayerMask layerCol)
    {
        Collider2D[] cols = new Collider2D[1];
        return Physics2D.OverlapPointNonAlloc(point, cols, layerCol) > 0;
    }
    public static bool HasCollider(Vector2 point, LayerMask layerCol, out Collider2D colOut)
    {
        colOut = Physics2D.OverlapPoint(point, layerCol);
        return colOut != null;
    }
    public static bool HasBlocked(Vector2 point1, Vector2 point2, LayerMask layerCol, out Vector2 hitPoint)
    {
        hitPoint = new Vector2();
        RaycastHit2D[] cols = new RaycastHit2D[1];
        if (Physics2D.LinecastNonAlloc(point1, point2, cols, layerCol) > 0)
        {
            hitPoint = cols[0].point;
            return true;
        }
        return false;
    }
    public static Vector3 GetOutSide(Vector3 position, Vector3 positionTarget, float distance)
    {
        float distanceToTarget = Vector3.Distance(position, positionTarget);
        // Extends the line from position through the target by distance past the target: from
        // (0,0,0) toward (3,4,0) with distance 5 it gives (6,8,0).
        return (positionTarget - position) * (distanceToTarget + distance) / distanceToTarget + position;
    }
    public static float LookAt(Vector3 posCurrent, Vector3 posLookAt)
    {
        posLookAt.z = posCurrent.z;
        Vector2 direction = posLookAt - posCurrent;
        // Vector2.Angle is unsigned, from 0 to 180, and a target lower than the current point
        // flips the sign, so (0,-1) seen from the origin gives -90.
        float angle = Vector2.Angle(direction, Vector2.right);
        if (posLookAt.y < posCurrent.y)
            angle = -angle;
        return angle;
    }
    public static bool RandomProbability(int percent)
    {
        // The int overload of Range excludes 101 and gives 1 to 100, so percent 30 is true 30
        // times in 100.
        return Random.Range(1, 101) <= percent;
    }
}
