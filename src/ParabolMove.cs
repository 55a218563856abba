/*
 * Moves an object along a ballistic arc launched at a fixed angle and drawn in a pseudo-3D plane.
 * The horizontal travel p splits into screen x (cosP) and depth (sinP), and the depth is added to
 * screen y scaled by scalePlane. Move solves the launch speed and flight time so the arc ends at
 * the target, then starts after delay. FixedUpdate advances t every physics step and calls
 * OnMoveSuccess at tEnd. The Transform overload shifts the whole arc by the target's movement, so
 * the projectile tracks it.
 */
using System;
using UnityEngine;

public class ParabolMove : MonoBehaviour
{
    private float cosP, sinP, sinA, cosA, v0;
    private Vector3 pos0, offset;
    [SerializeField] private float angle = 70, gravityScale = 1;
    [SerializeField] private float scalePlane = .7f, timeScale = 1;
    private float tEnd, t;
    [SerializeField] private bool isRotate;
    private Vector3 dir;
    private bool isMove;
    Action OnMoveSuccess;
    private Transform target;
    private float g
    {
        get
        {
            return gravityScale * 9.8f;
        }
    }
    /// <summary>
    /// Sine and cosine of the angle are computed once here, so changing angle later has no effect.
    /// </summary>
    void Awake()
    {
        sinA = Mathf.Sin(angle * Mathf.PI / 180);
        cosA = Mathf.Cos(angle * Mathf.PI / 180);
    }
    public void Move(Transform target, Action OnMoveSuccess, float delay = 0)
    {
        this.target = target;
        Move(target.position, OnMoveSuccess, delay);
    }
    public void Move(Vector3 positionTarget, Action OnMoveSuccess, float delay)
    {
        this.OnMoveSuccess = OnMoveSuccess;
        pos0 = transform.position;
        // z starts equal to y, which matches newZ at the launch point, so the first step does not
        // jump in depth.
        pos0.z = pos0.y;
        transform.position = pos0;
        if (target)
        {
            offset = target.position - pos0;
        }
        Vector3 newPos = positionTarget;
        newPos.z = transform.position.z;
        // Vector2.Angle is unsigned (0–180), so sinP is never negative, for targets above or below
        // alike.
        float beta = Vector2.Angle(newPos - transform.position, Vector2.right);
        sinP = Mathf.Sin(beta * Mathf.PI / 180);
        cosP = Mathf.Cos(beta * Mathf.PI / 180);
        dir = positionTarget - pos0;
        // R equals v0·tEnd, chosen so the x travel R·cosA·cosP equals the target dx; e.g. a level
        // target 3 to the right at 70° gives R≈8.77, tEnd≈1.30 s and v0≈6.75.
        float R = (positionTarget.x - pos0.x) / (cosA * cosP);
        float tEndSquared = (pos0.y + R * sinA + scalePlane * R * cosA * sinP - positionTarget.y) * 2 / g;
        tEnd = Mathf.Sqrt(tEndSquared);
        v0 = R / tEnd;
        // Computes only the first step's position, to aim the sprite before the flight starts.
        t = Time.fixedDeltaTime * timeScale;
        float y = pos0.y + v0 * t * sinA - (g * t * t) / 2;
        float p = v0 * t * cosA;
        float x = pos0.x + p * cosP;
        float z = p * sinP;
        // Depth runs along the straight line from start to target, moving z from the start y
        // toward the target y.
        float newZ = (dir.y * (x - pos0.x) / dir.x) + pos0.y;
        Vector3 newestPos = new Vector3(x, y + scalePlane * z, newZ);
        if (isRotate)
        {
            gameObject.LookAt(newestPos);
        }
        // Flight begins after delay seconds, always from pos0, even if the object moved in
        // between.
        Invoke("CallFire", delay);
    }
    void CallFire()
    {
        isMove = true;
    }
    void FixedUpdate()
    {
        if (isMove)
        {
            if (t < tEnd)
            {
                t += Time.fixedDeltaTime * timeScale;
                // The clamp makes the last step land exactly at the tEnd position.
                t = Math.Min(t, tEnd);
                Vector3 posTarget = pos0;
                if (target != null)
                {
                    posTarget = target.position - offset;
                }
                float y = posTarget.y + v0 * t * sinA - (g * t * t) / 2;
                float p = v0 * t * cosA;
                float x = posTarget.x + p * cosP;
                float z = p * sinP;
                float newZ = (dir.y * (x - posTarget.x) / dir.x) + posTarget.y;
                Vector3 newestPos = new Vector3(x, y + scalePlane * z, newZ);
                if (isRotate)
                {
                    gameObject.LookAt(newestPos);
                }
                transform.position = newestPos;
            }
            else
            {
                // Cleared before the callback, so a later Vector3-overload flight does not keep
                // tracking the old target.
                target = null;
                isMove = false;
                if (OnMoveSuccess != null)
                {
                    OnMoveSuccess();
                }
            }
        }
    }
}
