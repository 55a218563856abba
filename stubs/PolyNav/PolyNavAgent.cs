// Stand-in for PolyNav's PolyNavAgent: moves its object along a straight path to the destination.
using System;
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
    public float stoppingDistance = 0.1f;
    public Func<float> MaxSpeed;
    public Func<bool> canMove;
    public Action<Vector2> nextPos;

    public Vector2 endPoint { get; private set; }
    public bool hasPath { get; private set; }
    /// <summary>The distance left to walk, or -1 with no path.</summary>
    public float distanceMove => hasPath ? Vector2.Distance(transform.position, endPoint) : -1f;

    private Action<bool> callback;

    /// <summary>
    /// A goal already within stoppingDistance needs no path, and its callback is not called.
    /// </summary>
    public void SetDestination(Vector2 goal, Action<bool> callback = null)
    {
        endPoint = goal;
        hasPath = Vector2.Distance(transform.position, goal) > stoppingDistance;
        this.callback = hasPath ? callback : null;
        if (hasPath) nextPos?.Invoke(goal);
    }

    public void Stop()
    {
        End(false);
    }

    private void Update()
    {
        if (!hasPath || !canMove()) return;
        Vector2 position = Vector2.MoveTowards(transform.position, endPoint, MaxSpeed() * Time.deltaTime);
        transform.position = new Vector3(position.x, position.y, transform.position.z);
        if (Vector2.Distance(position, endPoint) <= stoppingDistance) End(true);
    }

    private void End(bool arrived)
    {
        Action<bool> done = callback;
        callback = null;
        hasPath = false;
        done?.Invoke(arrived);
    }
}
