/*
 * Bomb item. Action runs the base drop, then plays the "Clip" animation and a sound. Explosion
 * spawns an effect and damages each collider in the layer mask whose owner is alive and whose
 * centre lies within ranger. It then deactivates the item.
 */
using UnityEngine;

public class ItemBomb : AdditionItem
{
    [SerializeField] private float damage = 10000;
    [SerializeField] private LayerMask layerOpp = 0;
    private Animation anim;

    private void Awake() {
        anim = GetComponent<Animation>();
    }

    public override void Action()
    {
        base.Action();
        anim.Play("Clip");
        AudioManager.PlaySoundStatic("ItemBomb_Action");
    }

    private LayerMask layerOpponent{
        get{return layerOpp;}
    }
    private Vector3 posAttack{
        get{return transform.position;}
    }

    private void Explosion(){
        GameObject eff = CallEffect.Call(4);
        eff.SetActive(true);
        // The effect sits at the drop point, shifted 0.1 back along z.
        eff.transform.position = posAttack + new Vector3(0, 0, -0.1f);
        Collider2D[] cols = Physics2D.OverlapCircleAll(posAttack , ranger , layerOpponent);
        for(int i=0; i<cols.Length ;i++){
            if(AcceptOpponent(cols[i].gameObject)){
                ICharacter iCharacter = cols[i].GetComponent<ICharacter>();
                iCharacter.Hit(damage);
            }
        }
        gameObject.SetActive(false);
    }

    private bool AcceptOpponent(GameObject opponent){
        ICharacter_Healthy iCharacter_Healthy = opponent.GetComponent<ICharacter_Healthy>();
        // The distance test uses the object's centre. An enemy whose collider touches the circle
        // but whose centre is 2.2 away with ranger 2 is therefore skipped.
        return opponent.CompareLayer(layerOpponent) && iCharacter_Healthy.isLife() && Vector3.Distance(posAttack , opponent.transform.position) <= ranger;
    }
}
