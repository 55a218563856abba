/*
 * Freeze item. After the base drop, Freeze spawns an effect and checks each live opponent within
 * ranger of the drop point. Characters that can be affected are frozen for ten seconds. They get
 * an effect chosen by movement type, sized to their body and lasting as long as the freeze. The
 * rest get a following effect instead. A sound plays and the item deactivates.
 */
using System;
using UnityEngine;

public class ItemFreeze : AdditionItem
{
    [SerializeField] private LayerMask layerOpp = 0;

    public override void Action()
    {
        base.Action();
        Freeze();
    }

    private Vector3 posAttack{
        get{return transform.position;}
    }
    private LayerMask layerOpponent{
        get{return layerOpp;}
    }
    private float timeFreeze{
        get{return 10f;}
    }

    private void Freeze(){
        GameObject eff = CallEffect.Call(17);
        eff.SetActive(true);
        eff.transform.position = posAttack  + new Vector3(0, 0, 2);
        Collider2D[] cols = Physics2D.OverlapCircleAll(posAttack , ranger , layerOpponent);
        for(int i=0; i<cols.Length ;i++){
            if(AcceptOpponent(cols[i].gameObject)){
                ICharacter iCharacter = cols[i].GetComponent<ICharacter>();
                // Cleared so a character that neither walks nor flies gets no effect, rather than
                // reusing the previous one.
                eff = null;
                if(iCharacter.Affected){
                    iCharacter.Freeze(timeFreeze);
                    // Walkers get their effect at their own position and fliers at their centre
                    // transform.
                    if(iCharacter.characterData.typeMove == TypeCharacterMove.walk){
                        eff = CallEffect.Call(15);
                        eff.transform.position = cols[i].transform.position + new Vector3(0 , 0, -0.001f);
                    }else if(iCharacter.characterData.typeMove == TypeCharacterMove.fly){
                        eff = CallEffect.Call(16);
                        eff.transform.position = iCharacter.center.position + new Vector3(0 , 0, -0.001f);
                    } 
                    if(eff){
                        eff.SetActive(true);
                        // Scale is three times the body size, so sizeBody 0.5 gives 1.5.
                        eff.transform.localScale = Vector3.one * iCharacter.sizeBody * 3;
                        eff.GetComponent<Effect>().Life(timeFreeze);
                    }
                }else{
                    eff = CallEffect.Call(18);
                    eff.SetActive(true);
                    eff.GetComponent<EffectFollow>().FollowTarget(iCharacter.center, new Vector3(0.1f , iCharacter.sizeBody , -0.2f), 2 , ()=>{return iCharacter.isLife();});
                }
            }
        }
        AudioManager.PlaySoundStatic("ItemFreeze_Action");
        gameObject.SetActive(false);
    }

    private bool AcceptOpponent(GameObject opponent){
        ICharacter iCharacter = opponent.GetComponent<ICharacter>();
        // Unlike ItemBomb, the alive check goes through ICharacter. The centre-distance test still
        // drops colliders that only graze the circle.
        return opponent.CompareLayer(layerOpponent) && iCharacter.isLife() && Vector3.Distance(posAttack , opponent.transform.position) <= ranger;
    }
}
