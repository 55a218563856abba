/*
 * Sends a ghost up 0.5 units, then toward the opponent until it is within sizeBody of the body
 * center. It makes the opponent dizzy for timeGhost if it is still alive, shows effect 6 and
 * deactivates itself. The coroutine runs on this object, so deactivating it ends the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Ghost : MonoBehaviour
{
    [SerializeField] private float speedMove = 1f;
    public void AttackOpponent(GameObject opponent, float timeGhost)
    {
        StartCoroutine(AttackControl(opponent, timeGhost));
    }
    IEnumerator AttackControl(GameObject opponent, float timeGhost)
    {
        Vector3 posHead = transform.position + new Vector3(0, .5f, 0);
        // Exact equality ends the loop because MoveTowards lands exactly on the target once it is
        // within one step.
        while (transform.position != posHead)
        {
            transform.position = Vector3.MoveTowards(transform.position, posHead, speedMove * Time.deltaTime);
            yield return null;
        }
        ICharacter_Body iCharacter_Body = opponent.GetComponent<ICharacter_Body>();
        // The center is read again each frame, so the ghost follows a moving opponent.
        while (Vector3.Distance(transform.position, iCharacter_Body.center.position) > iCharacter_Body.sizeBody)
        {
            transform.position = Vector3.MoveTowards(transform.position, iCharacter_Body.center.position, speedMove * Time.deltaTime);
            yield return null;
        }
        GhostAction(opponent, timeGhost);
    }
    void GhostAction(GameObject opponent, float timeGhost)
    {
        var healthy = opponent.GetComponent<ICharacter_Healthy>();
        // A dead opponent is not made dizzy, but the effect still plays and the ghost still
        // disappears.
        if (healthy.isLife())
        {
            var receive = opponent.GetComponent<ICharacter_Receive>();
            receive.Dizzy(timeGhost);
        }
        var obj = CallEffect.Call(6);
        obj.SetActive(true);
        obj.transform.position = transform.position + new Vector3(0, 0, -.1f);
        gameObject.SetActive(false);
    }
}
