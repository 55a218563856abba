/*
 * A falling meteor. Drop starts a coroutine that places it at the target plus offset, waits the
 * delay, then moves it to the target while its speed grows by 5 each second. On landing it spawns
 * two effects and damages each collider in range whose owner is alive. It then shakes the camera
 * and deactivates.
 */
using System.Collections;
using UnityEngine;

public class Meteor : MonoBehaviour
{
    [SerializeField] private float damage;
    [SerializeField] private LayerMask layerOpponent = 0;
    [SerializeField] private float ranger = 1f;

    public void Drop(Vector3 position , Vector3 offset , float timeDelay){
        StartCoroutine(DropControl(position , offset , timeDelay));
    }

    IEnumerator DropControl(Vector3 position , Vector3 offset , float timeDelay){
        // Speed restarts at 1 on each drop, so pooled meteors fall the same way every time.
        float speed = 1f;
        transform.position = position + offset;
        yield return new WaitForSeconds(timeDelay);
        // MoveTowards never overshoots, so the loop ends exactly on the target.
        while (transform.position != position)
        {
            transform.position = Vector3.MoveTowards(transform.position , position , Time.deltaTime * speed);
            speed += Time.deltaTime * 5f;
            yield return null;
        }
        GameObject eff = CallEffect.Call(13);
        eff.SetActive(true);
        eff.transform.position = position  + new Vector3(0, 0, -0.1f);
        eff = CallEffect.Call(14);
        eff.SetActive(true);
        eff.transform.position = position  + new Vector3(0, 0, 1f);
        // There is no extra distance test here, unlike ItemBomb: any collider overlapping the
        // circle counts.
        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position , ranger , layerOpponent);
        for(int i=0; i<cols.Length; i++){
            if(AcceptOpponent(cols[i].gameObject)){
                ICharacter iCharacter = cols[i].GetComponent<ICharacter>();
                iCharacter.Hit(damage);
            }
        }
        mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
        gameObject.SetActive(false);
    }

    private bool AcceptOpponent(GameObject opponent){
        ICharacter_Healthy iCharacter_Healthy = opponent.GetComponent<ICharacter_Healthy>();
        return opponent.CompareLayer(layerOpponent) && iCharacter_Healthy.isLife();
    }
}
