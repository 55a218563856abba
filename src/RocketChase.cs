using UnityEngine;

/// <summary>
/// Level 5 cannon rocket: homes in through ChaseMove and hits the opponent it lands on.
/// </summary>
[RequireComponent(typeof(ChaseMove))]
public class RocketChase : MonoBehaviour
{
    [SerializeField] private float ranger = .5f;
    private ChaseMove chaseMove;
    void Awake()
    {
        chaseMove = GetComponent<ChaseMove>();
    }
    public void Fire(GameObject target, float damage, LayerMask layerMask)
    {
        chaseMove.ChaseFollow(target.GetComponent<ICharacter_Body>().center, layerMask, () =>
        {
            // ChaseMove may have switched to another target on the way, so the hit goes to
            // whatever opponent is under the rocket when it lands; none means a miss.
            Collider2D hit = Physics2D.OverlapCircle(transform.position, ranger, layerMask);
            if (hit != null)
            {
                hit.GetComponent<ICharacter_Receive>().Hit(damage);
            }
            gameObject.SetActive(false);
        });
    }
}
