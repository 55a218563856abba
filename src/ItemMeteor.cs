/*
 * Meteor item. Action drops one meteor on the item's own spot at once and shakes the camera. It
 * then rains a jittered grid of meteors around the world origin and deactivates. Meteors come from
 * a pool kept in listMeteor.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemMeteor : AdditionItem
{
    [SerializeField] private GameObject meteorSource;
    private List<GameObject> listMeteor = new List<GameObject>();

    public override void Action()
    {
        base.Action();
        AttackControl();
        gameObject.SetActive(false);
    }

    private void AttackControl(){
        Vector3 offset = new Vector3(5f , 12f , 0f);
        GameObject meteor = StaticFunc.PoolingObj(listMeteor, meteorSource);
        meteor.SetActive(true);
        meteor.GetComponent<Meteor>().Drop(transform.position , offset , 0f);
        mainCamera.Camera_Sub.Instance.Vibrate(2f);
        // i takes -6, -4, -2, 0, 2, 4 and j takes -5, -3, -1, 1, 3, giving 30 meteors plus the
        // first one. Each lands within 1 unit of its grid point after a random delay of up to 1
        // second.
        for(float i=-6;i<6;i+=2f){
            for(float j=-5;j<5;j+=2f){
                meteor = StaticFunc.PoolingObj(listMeteor, meteorSource);
                meteor.SetActive(true);
                float x = i + Random.Range(-1f , 1f);
                float y = j + Random.Range(-1f , 1f);
                // z equals y, matching the depth rule in AdditionItem.Action.
                Vector3 posReach = new Vector3(x, y,y);
                meteor.GetComponent<Meteor>().Drop(posReach , offset , Random.Range(0f , 1f));
            }
        }
        AudioManager.PlaySoundStatic("ItemMeteor_Action");
    }
}
