/*
 * Drives one map node on the map-select screen, whose number is its sibling index plus one. Start
 * compares the node with StaticData.mapCurrent to show the current or locked marker, and labels
 * texts and flags. Action then lays the path points leading to this node. For a node newly
 * unlocked, judged by the saved OldMapCurrent, Action saves the new value and blocks clicks for 3
 * seconds. It then lays the points one by one and plays the opening animation and sound. OnChoose
 * shows a tip for locked nodes and opens the select board otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetMap_Control : MonoBehaviour
{
    [Header("Object:")]
    [SerializeField] GameObject currentObj;
    [SerializeField] GameObject hidenObj;

    [SerializeField] StarLevel[] flagTarget;
    [SerializeField] TMPro.TextMeshPro[] textCountMap;

    [SerializeField] CreatePoint createPoint;
    [SerializeField] GameObject pointObjSource;

    [SerializeField] Animator anim;
    [SerializeField] TipsChooseMap tipsChooseMap;
    [SerializeField] Menu_BoardManager menu_BoardManager;

    List<GameObject> listPoint = new List<GameObject>();
    int map { get { return transform.GetSiblingIndex() + 1; } }
    /// <summary>
    /// Map 1 has no incoming points, and map n uses list n - 2. For example, map 3 uses entry 1.
    /// </summary>
    List<GameObject> listPointObj { get { return map == 1 ? null : createPoint.AllListPointObj[map - 2]; } }

    private void Start()
    {
        Setup();

        StartCoroutine(Action());
    }

    int mapCurrent => StaticData.mapCurrent;

    void Setup()
    {
        currentObj.SetActive(map == mapCurrent);
        hidenObj.SetActive(map > mapCurrent);

        for (int i = 0; i < textCountMap.Length; i++)
        {
            textCountMap[i].text = map.ToString();
        }

        for (int i = 0; i < flagTarget.Length; i++)
        {
            flagTarget[i].Setup(map);
        }
    }

    IEnumerator Action()
    {
        yield return new WaitForEndOfFrame();
        int oldMapCurrent = SavePrefs.GetInt("OldMapCurrent", 0);

        if (listPointObj != null)
            if (map < mapCurrent || oldMapCurrent == map)
            {
                for (int i = 0; i < listPointObj.Count; i++)
                {
                    GameObject pointObj = StaticFunc.PoolingObj(listPoint, pointObjSource);
                    pointObj.SetActive(true);
                    // A slight z offset separates each placed point from its source point.
                    pointObj.transform.position = listPointObj[i].transform.position + new Vector3(0, 0, -0.001f);
                    pointObj.transform.SetParent(transform);
                }
            }

        // This runs once per newly reached map, because OldMapCurrent is raised to mapCurrent
        // right away.
        if (map == mapCurrent && oldMapCurrent < mapCurrent)
        {
            SavePrefs.SetInt("OldMapCurrent", mapCurrent);

            anim.Play("IdleClose");
            // The node cannot be chosen until the reveal below finishes.
            GetComponent<Collider2D>().enabled = false;
            yield return new WaitForSeconds(3);

            if (listPointObj != null)
                for (int i = 0; i < listPointObj.Count; i++)
                {
                    GameObject pointObj = StaticFunc.PoolingObj(listPoint, pointObjSource);
                    pointObj.SetActive(true);
                    pointObj.transform.position = listPointObj[i].transform.position + new Vector3(0, 0, -0.001f);
                    pointObj.transform.SetParent(transform);
                    yield return new WaitForSeconds(0.2f);
                }

            GetComponent<Collider2D>().enabled = true;

            anim.Play("OpenNewMap");
            AudioManager.PlaySoundStatic("OpenNewMap");
        }
    }

    public void OnChoose()
    {
        // The node is still locked, so only the tip is shown.
        if (map > mapCurrent)
        {
            tipsChooseMap.Follow(transform);
        }
        else
        {
            menu_BoardManager.OpenBoardSelectMap(map);
        }
    }
}
