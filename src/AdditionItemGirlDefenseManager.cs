/*
 * Keeps a stock of at most two girl defense units that refills over time, and hands out pooled
 * unit objects from it. The stock starts at 1. A never-ending coroutine adds one unit every 50
 * seconds while the stock is below the cap, and shows the progress on a fill bar. A created unit
 * lowers the stock only when its onAction fires, so CanGet reflects the units still held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UI.Image;

public class AdditionItemGirlDefenseManager : MonoBehaviour, IAdditionManager
{
    [SerializeField]
    GameObject selectedObj;
    [SerializeField]
    GameObject itemSource;

    [SerializeField]
    TextMeshPro countText;
    List<GameObject> listItem = new List<GameObject>();

    #region SAVE LOAD
    int countSave;
    /// <summary>
    /// The setter also refreshes the text and icon; at zero the icon turns grey and slightly
    /// dimmed.
    /// </summary>
    int count {
        get {
            return countSave;
        }
        set {
            countSave = value;
            countText.text = value.ToString();

            icon.material.SetFloat("_EffectAmount", value > 0 ? 0 : 1);
            icon.material.SetFloat("_Light", value > 0 ? 1f : 0.9f);
        }
    }
    #endregion

    [SerializeField]
    private Renderer load;
    [SerializeField]
    private Renderer icon;
    int countMax {
        get {
            return 2;
        }
    }
    float timeReload {
        get {
            return 50f;
        }
    }

    void Start()
    {
        Reset();
        StartCoroutine(CountItem());
    }
    IEnumerator CountItem()
    {
        load.material.SetFloat("_Fillpercentage", 0);
        count = 1;
        float t = 0f;

        while (true)
        {
            // Blocks while the stock is full. Count only rises in the branch that also resets t,
            // so each refill after a block starts from zero.
            yield return new WaitUntil(() => count < countMax);
            // For example, with the stock at 1, about 50 seconds of frames pass before the else
            // branch raises it to 2, after which the wait blocks again.
            if(t < timeReload)
            {
                load.material.SetFloat("_Fillpercentage", t / timeReload);
                t += Time.deltaTime;
            }
            else
            {
                load.material.SetFloat("_Fillpercentage", 0);
                t = 0f;
                count++;
            }
        }
    }

    public GameObject CreateItem()
    {
        // Reuses a pooled unit from listItem, or builds one from itemSource when the pool has none
        // free.
        GameObject obj = StaticFunc.PoolingObj(listItem, itemSource);
        obj.SetActive(true);
        obj.GetComponent<AdditionSoldierGirlDefense>().onAction = () =>
        {
            count--;
        };
        return obj;
    }

    public void Select()
    {
        selectedObj.SetActive(true);
    }

    public void Reset()
    {
        selectedObj.SetActive(false);
    }

    public bool CanGet()
    {
        return count > 0;
    }

    public float zItemMove {
        get {
            return -1;
        }
    }

    public Camera cameraMoveObj {
        get {
            return CameraManager.GetCamera("ui");
        }
    }

    public int countTimes {
        get {
            return 1;
        }
    }
}
