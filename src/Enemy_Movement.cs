/*
 * Walks an enemy along a list of waypoints in a coroutine, stepping each frame toward the current
 * point at speedMove scaled by the slow ratio. While dizzy the speed is negative, and the enemy
 * walks back toward earlier points. ListPoint and indexCurrent expose progress so another enemy
 * can continue the same path, and distanceToEnd sums what remains. onEndRoad runs once the loop
 * passes the last point.
 */
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Movement : MonoBehaviour
{
    [SerializeField]
    [SpineAnimation]
    private string stateMove;
    [SerializeField]
    private float speedMove;
    private Enemy_Control enemy_Control;
    private float speedMoveCurrent
    {
        get
        {
            // For example, speedMove 2 with ratio 0.5 while dizzy gives -1 unit per second.
            return speedMove * enemy_Control.ratioSlow * (enemy_Control.isDizzy ? -1 : 1);
        }
    }
    protected virtual void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }
    private bool canMoveSave;
    private bool canMove => enemy_Control.canMove;
    private int index;
    private List<Vector3> listPoint = new List<Vector3>();
    public List<Vector3> ListPoint
    {
        get { return listPoint; }
    }
    public void Move(List<Vector3> listPoint, int startIndex, Action onEndRoad)
    {
        StartCoroutine(MoveControl(listPoint, startIndex, onEndRoad));
    }
    public int indexCurrent
    {
        get { return index; }
    }
    IEnumerator MoveControl(List<Vector3> listPoint, int startIndex, Action onEndRoad)
    {
        this.listPoint = listPoint;
        // Only a fresh start snaps to the first point; a continuation starts from wherever the
        // object already is.
        if (startIndex == 0)
            transform.position = listPoint[startIndex];
        for (int i = startIndex; i < listPoint.Count; i++)
        {
            index = i;
            // The index is stored before clamping, so indexCurrent can read -1 while the enemy
            // sits at the first point.
            i = Mathf.Max(i, 0);
            // Moving forward, the target is point i; moving backward, it is point i-1, or point 0.
            // MoveTowards lands exactly on the target, so the distance does reach zero.
            while (Vector2.Distance(transform.position, speedMoveCurrent > 0 ? listPoint[i] : listPoint[i > 0 ? i - 1 : 0]) > 0)
            {
                // The walk animation restarts only when movement goes from blocked to allowed,
                // with canMoveSave holding the previous state.
                if (!canMoveSave && canMove)
                    enemy_Control.CallAnimation(stateMove, true);
                canMoveSave = canMove;
                if (canMove)
                {
                    Vector3 mediate = Vector2.MoveTowards(transform.position,
                        speedMoveCurrent > 0 ? listPoint[i] : listPoint[i > 0 ? i - 1 : 0],
                        Mathf.Abs(speedMoveCurrent) * Time.deltaTime);
                    // Keeps z equal to y, so depth order follows vertical position.
                    mediate.z = mediate.y;
                    enemy_Control.RotateFollow(mediate);
                    transform.position = mediate;
                    yield return 0;
                }
                else
                {
                    // While blocked, movement is re-checked every half second instead of every
                    // frame.
                    yield return new WaitForSeconds(0.5f);
                }
            }
            // Walking backward, i drops by 2 so the loop's increment leaves it one lower. For
            // example, after reaching point 2 from i = 3, the next target is point 1.
            if (speedMoveCurrent < 0)
                i -= 2;
            yield return 0;
        }
        if (onEndRoad != null)
            onEndRoad();
    }
    public float distanceToEnd
    {
        get
        {
            float dis = 0;
            var me = transform.position;
            // Sums the distance from the current position to point indexCurrent and then between
            // consecutive points, skipping negative indices. For example, from (0,0) with points
            // (3,4) and then (3,10), the result is 5 + 6 = 11.
            for (int i = indexCurrent; i < listPoint.Count; i++)
            {
                if (i < 0) continue;
                dis += Vector2.Distance(me, listPoint[i]);
                me = listPoint[i];
            }
            return dis;
        }
    }

}
