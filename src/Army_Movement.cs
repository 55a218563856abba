/*
 * Moves an army unit with a PolyNavAgent. MoveTo gives the agent delegates for speed, for whether
 * it may move, and for facing, then plays the run animation and sets the destination. Speed is
 * speedMove scaled by the slow ratio. Arrival goes to OnMoveTo, which plays idle and calls the
 * callback stored by SetOnMoveTo with the arrived flag.
 */
using UnityEngine;

[RequireComponent(typeof(PolyNavAgent))]
[RequireComponent(typeof(Army_Control))]
public class Army_Movement : MonoBehaviour
{
    protected Army_Control army_Control;
    protected PolyNavAgent nav;

    [SerializeField] [Spine.Unity.SpineAnimation] protected string stateIdle;
    [SerializeField] [Spine.Unity.SpineAnimation] protected string stateRun;

    [SerializeField] float speedMove = 1f;
    protected virtual float SpeedMove { get { return speedMove * army_Control.ratioSlow; } }

    protected virtual void Awake()
    {
        nav = GetComponent<PolyNavAgent>();
        army_Control = GetComponent<Army_Control>();
    }

    protected virtual void Start() { }

    bool canMove { get { return army_Control.canMove; } }

    System.Action<bool> onMoveTo;
    public void SetOnMoveTo(System.Action<bool> onMoveTo)
    {
        this.onMoveTo = onMoveTo;
    }

    public void StopMove()
    {
        nav.Stop();
    }

    public virtual Vector3 MoveTo(Vector3 destination)
    {
        // Delegates are read by the agent as it moves, so slows, stuns and freezes take effect
        // mid-path.
        nav.MaxSpeed = () => { return SpeedMove; };
        nav.canMove = () => canMove;
        nav.nextPos = RotateFollow;

        army_Control.CallAnimation(stateRun, true);
        nav.SetDestination(destination, OnMoveTo);

        destination = nav.endPoint;
        // The returned point copies y into z, so depth follows height.
        destination.z = destination.y;
        // When the path end is already within stopping distance, arrival is reported immediately,
        // passing whether a path exists.
        if (Vector3.Distance(transform.position, destination) <= nav.stoppingDistance)
            OnMoveTo(nav.hasPath);
        return destination;
    }

    protected virtual void RotateFollow(Vector2 posTarget)
    {
        army_Control.RotateFollow(posTarget);
    }

    protected void OnMoveTo(bool arrived)
    {
        army_Control.CallAnimation(stateIdle, true);

        if (onMoveTo != null)
            onMoveTo(arrived);
    }
}
