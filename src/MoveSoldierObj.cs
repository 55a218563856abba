/*
 * A drag marker that places a tower land's soldier rally flag. OnDrag keeps the marker within the
 * land's range, and Action stores the flag position, plays feedback and hides. iTowerLand must be
 * set before use.
 */
using UnityEngine;

public class MoveSoldierObj : MonoBehaviour, IAddition
{
    public ITowerLand iTowerLand { get; set; }

    private void Awake()
    {
    }

    public void Action()
    {
        //SetFlagsPosition
        Vector3 posCurrent = transform.position;
        // The stored flag position carries its y value in z as well.
        posCurrent.z = posCurrent.y;
        iTowerLand.posFlagSoldier = posCurrent;

        //playsound
        AudioManager.PlaySoundStatic("Soldier_Move" + (Random.Range(1, 4)));

        //playVFX
        GameObject vfxClick = CallEffect.Call(21);
        vfxClick.transform.position = transform.position;
        vfxClick.SetActive(true);
        vfxClick.GetComponent<Effect>().Life(1);

        gameObject.SetActive(false);
    }

    public void OnDrag()
    {
        //Calulation the position
        Vector3 pos = transform.position;
        pos.z = pos.y;
        // Clamps the marker to at most ranger units from the land position. The comparison uses
        // the y-as-z copy, and the marker's own z is restored afterwards.
        pos = Vector3.MoveTowards(iTowerLand.position, pos, iTowerLand.ranger) ;
        pos.z = transform.position.z;
        transform.position = pos;
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
