/*
 * Drives a homing missile: it flies straight along its local right axis for timeUp seconds, then
 * steers toward the target. The turn rate grows the longer it chases, and within 0.5 units it
 * moves straight in. Within 0.1 units it invokes the callback and stops. If the target is
 * deactivated, it takes some collider on layerMask within 20 units as the new target.
 */
using UnityEngine;

public class ChaseMove : MonoBehaviour
{
    [SerializeField] private float speed = 1, speedRotate = 1, timeUp = 1;
    private Transform target;
    private System.Action callBack;
    private bool moveUp;
    private float timeUpCurrent;
    private float speedCurrent, speedRotateCurrent;
    private bool isMove;
    private LayerMask layerMask = 0;
    /// <summary>
    /// Resets speeds and timers so a reused object starts over, and first aims the object at a
    /// point one unit above itself.
    /// </summary>
    public void ChaseFollow(Transform target,
    LayerMask layerMask, System.Action callBack)
    {
        this.callBack = callBack;
        this.target = target;
        this.layerMask = layerMask;
        speedRotateCurrent = speedRotate;
        timeUpCurrent = timeUp;
        speedCurrent = speed;
        gameObject.LookAt(transform.position + Vector3.up);
        isMove = true;
        moveUp = true;
    }
    void FixedUpdate()
    {
        if (isMove)
        {
            if (moveUp)
            {
                if (timeUpCurrent > 0)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    timeUpCurrent -= Time.deltaTime;
                }
                else
                {
                    moveUp = false;
                }
            }
            else
            {
                // Retargets only when a target exists but is inactive; the collider found must
                // have ICharacter_Body, and finding none sets target to null.
                if (target != null && !target.gameObject.activeInHierarchy)
                {
                    var find = Physics2D.OverlapCircle(transform.position, 20, layerMask);
                    target = find != null ? find.GetComponent<ICharacter_Body>().center : null;
                }
                // Beyond 0.5 it steers; between 0.1 and 0.5 it faces the target and moves
                // straight, matching its z; at 0.1 or closer, or with no target, it finishes.
                if (target && Vector2.Distance(transform.position, target.position) > .5f)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    transform.rotation = Quaternion.Lerp(transform.rotation,
                    Quaternion.Euler(0, 0,
                    StaticFunc.LookAt(transform.position, target.position)),
                    speedRotateCurrent * Time.deltaTime);
                    // The Lerp factor is speedRotateCurrent·deltaTime; e.g. starting at 1, two
                    // seconds of chasing raise it to 3·deltaTime, so turns get tighter.
                    speedRotateCurrent += Time.deltaTime;
                }
                else if (target && Vector2.Distance(transform.position, target.position) > .1f)
                {
                    gameObject.LookAt(target.transform.position);
                    Vector3 pos = Vector2.MoveTowards(transform.position, target.position, speedCurrent * Time.deltaTime);
                    pos.z = target.position.z;
                    transform.position = pos;
                }
                else
                {
                    if (callBack != null)
                    {
                        callBack();
                    }
                    // Once this is cleared, FixedUpdate does nothing until ChaseFollow is called
                    // again.
                    isMove = false;
                }
            }
        }
    }
}
