/*
 * Plays a periodic idle squash on the unit's body while it can move. Action schedules IdleAction
 * every 5 seconds after a random 1 to 2 second delay, and each call restarts the Scale coroutine
 * if canAction holds. StopAction cancels the schedule and any running squash and restores the body
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Army_Control))]
public class Army_ActionIdle : MonoBehaviour
{
    [SerializeField] Transform body;

    Army_Control army_Control;
    Coroutine scale;

    /// <summary>
    /// Idle motion plays only while the unit can move, i.e. not when dead, stunned or frozen per
    /// canMove.
    /// </summary>
    bool canAction { get { return army_Control.canMove; } }

    private void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    public void StopAction()
    {
        if (scale != null)
            StopCoroutine(scale);
        CancelInvoke(nameof(IdleAction));
        body.localScale = new Vector3(1f, 1f, 1f);
    }

    public void Action()
    {
        InvokeRepeating(nameof(IdleAction), Random.Range(1f, 2f), 5f);
    }

    void IdleAction()
    {
        if (canAction)
        {
            if (scale != null)
                StopCoroutine(scale);
            scale = StartCoroutine(Scale());
        }
    }

    IEnumerator Scale()
    {
        var s = 1f;
        while (s > 0.8f)
        {
            body.localScale = new Vector3(1f, s, 1f);
            // Shrinking at 5 units per second, the 0.2 drop from 1 to 0.8 takes about 0.04
            // seconds.
            s -= Time.deltaTime * 5f;
            yield return null;
        }
        // Aims one unit to the side the body is not facing, so the unit turns around at the bottom
        // of the squash.
        army_Control.RotateFollow(transform.position + new Vector3(body.eulerAngles.y == 0 ? -1 : 1, 0));

        while (s < 1f)
        {
            body.localScale = new Vector3(1f, s, 1f);
            s += Time.deltaTime * 5f;
            yield return null;
        }
        // Snaps to exactly 1 because the last step of the loop usually overshoots.
        body.localScale = new Vector3(1f, 1f, 1f);
    }
}
