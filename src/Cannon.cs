/*
 * Lobs a shell on a ParabolMove arc to the spot the target held at launch, then damages every
 * collider on layerMask whose transform lies within ranger of the target's position at landing.
 * When stun is set, each of them is also stunned for 2 seconds. The shell then shows effect 4 with
 * an explosion sound and deactivates. Callers set ranger and stun before calling Fire.
 */
using System;
using UnityEngine;
using enemy;
[RequireComponent(typeof(ParabolMove))]
public class Cannon : MonoBehaviour
{
    private ParabolMove parabolMove;
    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }
    public float ranger { get; set; }
    public bool stun { get; set; }
    public void Fire(Transform target, LayerMask layerMask, float damage, Action onCollision, float delay = 0)
    {
        parabolMove.Move(target.position, () =>
        {
            // The circle is centered on the target's current position, not the aimed point; the
            // Distance check then drops colliders that touch the circle but whose transform lies
            // farther than ranger.
            var hit = Physics2D.OverlapCircleAll(target.position, ranger, layerMask);
            for (int i = 0; i < hit.Length; i++)
            {
                if (Vector3.Distance(hit[i].transform.position, target.position) < ranger)
                {
                    // Every collider found must have ICharacter_Receive.
                    var receive = hit[i].GetComponent<ICharacter_Receive>();
                    receive.Hit(damage);
                    if (stun)
                    {
                        receive.Stun(2);
                    }
                }
            }
            var obj = CallEffect.Call(4);
            obj.SetActive(true);
            // Placed at the shell with a 0.1 offset toward negative z, as Ghost does.
            obj.transform.position = transform.position + new Vector3(0, 0, -.1f);
            AudioManager.PlaySoundStatic("TowerCannon_BombExplosive");
            // Deactivated before onCollision runs, so the callback sees an inactive shell.
            gameObject.SetActive(false);
            if (onCollision != null)
            {
                onCollision();
            }
        }, delay);
    }
    void Off()
    {
        gameObject.SetActive(false);
    }
}
