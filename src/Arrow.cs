/*
 * Fires an arrow along a ParabolMove arc, showing states[0] in flight and states[1] for one second
 * after a miss before it deactivates. One Fire overload only flies to a point. Another samples
 * opponents within 0.2 units of the point at launch and falls back to the plain flight if it finds
 * none. The third homes on a target's body center. A hit calls Hit(damage) and deactivates the
 * arrow at once; onCollision runs after landing on hit and miss alike.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(ParabolMove))]
public class Arrow : MonoBehaviour, IWeapon
{
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Sprite[] states;
    private ParabolMove parabolMove;
    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }
    public void Fire(Vector3 pos, float delay = 0)
    {
        spriteRenderer.sprite = states[0];
        parabolMove.Move(pos, () =>
        {
            spriteRenderer.sprite = states[1];
            Invoke("Off", 1);
        }, delay);
    }
    /// <summary>
    /// The first collider found becomes the target; at landing only its life is checked, not its
    /// distance, so a moved target still takes damage.
    /// </summary>
    public void Fire(Vector3 pos, LayerMask layerOpponent, float damage, Action onCollision, float delay = 0)
    {
        Collider2D[] hit = Physics2D.OverlapCircleAll(pos, .2f, layerOpponent);
        if (hit.Length > 0)
        {
            // The target must carry ICharacter_Receive and ICharacter_Healthy components.
            var target = hit[0].gameObject;
            var receive = target.GetComponent<ICharacter_Receive>();
            var healthy = target.GetComponent<ICharacter_Healthy>();
            spriteRenderer.sprite = states[0];
            parabolMove.Move(pos, () =>
            {
                if (healthy.isLife())
                {
                    receive.Hit(damage);
                    Off();
                }
                else
                {
                    spriteRenderer.sprite = states[1];
                    Invoke("Off", 1);
                }
                if (onCollision != null)
                {
                    onCollision();
                }
            }, 0);
        }
        else
        {
            Fire(pos, delay);
        }
    }
    /// <summary>
    /// Passing body.center uses ParabolMove's Transform overload, so the arc follows the target's
    /// movement.
    /// </summary>
    public void Fire(GameObject target, float damage, Action onCollision, float delay = 0)
    {
        var body = target.GetComponent<ICharacter_Body>();
        var receive = target.GetComponent<ICharacter_Receive>();
        var healthy = target.GetComponent<ICharacter_Healthy>();
        spriteRenderer.sprite = states[0];
        parabolMove.Move(body.center, () =>
        {
            // Example: sizeBody 0.3 and a landing 0.4 from the center gives the miss sprite and no
            // damage.
            if (healthy.isLife() && Vector2.Distance(body.center.position, transform.position) < body.sizeBody)
            {
                receive.Hit(damage);
                Off();
            }
            else
            {
                spriteRenderer.sprite = states[1];
                Invoke("Off", 1);
            }
            if (onCollision != null)
            {
                onCollision();
            }
        }, delay);
    }
    /// <summary>
    /// Runs directly on a hit, or through Invoke one second after a miss.
    /// </summary>
    void Off()
    {
        gameObject.SetActive(false);
    }
}
