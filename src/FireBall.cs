/*
 * Fired projectile that, once Fire gets a present opponent, moves each frame toward the opponent's
 * center at speed units per second; on arrival or when the target is no longer alive, it deals
 * damage only to a living target, invokes onCollision and deactivates itself.
 */
using System;
using UnityEngine;

public class FireBall : MonoBehaviour
{
    private ICharacter iCharacter;             // take enemy data
    GameObject attacker;                        // my character
    private float damage;                       // my damage
    private bool isFire;

    [SerializeField]
    private float speed = 1;

    public Action onCollision { get; set; }

    public void Fire(GameObject attacker, GameObject opponent, float damage)
    {
        if (opponent)
        {
            this.attacker = attacker;
            this.damage = damage;

            iCharacter = opponent.GetComponent<ICharacter>();

            isFire = true;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (isFire)
        {
            // Vector2.Distance ignores z, so the z offset added below never delays arrival at the
            // 0.1 threshold.
            if (iCharacter.isLife() && Vector2.Distance(transform.position, iCharacter.center.position) > 0.1f)
            {
                transform.position = Vector3.MoveTowards(transform.position, iCharacter.center.position + new Vector3(0, 0, -0.1f), speed * Time.deltaTime);
            }
            else
            {
                if (iCharacter.isLife())
                {
                    iCharacter.Hit(damage, attacker, 0f);           // damage
                }

                if (onCollision != null) onCollision();

                // Clearing isFire keeps a reactivated object still until Fire is called again.
                isFire = false;
                gameObject.SetActive(false);

            }
        }
    }
}
