/*
 * A drag marker that moves one soldier. While dragging, it stretches a line sprite from the
 * soldier to the marker. Action sends a living soldier to the marker's point, plays a click effect
 * and hides the marker. Setsoldier must be called before OnDrag or Action.
 */
using UnityEngine;
using soldier;
public class MoveGirlDefenseObj : MonoBehaviour, IAddition
{
    [SerializeField] SpriteRenderer line;

    GameObject soldier;
    ISoldier  isoldier;

    Vector2 size = new Vector2(1, 0.04f);

    private void Awake()
    {
        // Keeps the sprite's scene height. Later only x, the length, is changed.
        size = line.size;
    }

    public void Setsoldier(GameObject soldier)
    {
        this.soldier = soldier;
        isoldier = soldier.GetComponent<ISoldier>();
    }    

    public void Action()
    {
        if(isoldier.isLife())
        {
            // Attacking is switched off for the walk. The arrival callback restores idle and
            // attack.
            isoldier.SetCanAttack(false);
            isoldier.StopAction();
            isoldier.posStand = isoldier.MoveTo(transform.position, delegate
            {
                isoldier.IdleAction();
                isoldier.SetCanAttack(true);
            });
            //playVFX
            GameObject vfxClick = CallEffect.Call(1);
            vfxClick.SetActive(true);
            vfxClick.transform.position = transform.position;
        }    
        // The marker hides whether or not the soldier was alive.
        gameObject.SetActive(false); 
    }

    public void OnDrag()
    {
        if(isoldier.isLife())
        {
            // The line length equals the soldier-to-marker distance.
            size.x = Vector2.Distance(transform.position, soldier.transform.position);
            // Anchored at the soldier and pushed 5 units toward negative z, then turned to face
            // the marker.
            line.transform.position = soldier.transform.position + new Vector3(0, 0, -5);
            line.gameObject.LookAt(transform.position);
            line.size = size;
        }    
        else
        {
            // If the soldier died mid-drag, the marker closes itself.
            gameObject.SetActive(false);
        }    
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
