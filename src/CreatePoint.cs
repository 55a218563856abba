using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dots along the world map paths. Each path is a transform whose children are its corners; path i
/// leads to map i + 2. A dot is placed every distance units from the first corner to the last.
/// </summary>
public class CreatePoint : MonoBehaviour
{
    [SerializeField] private Transform[] paths;
    [SerializeField] private float distance = 0.5f;
    public List<GameObject>[] AllListPointObj { get; private set; }

    void Awake()
    {
        AllListPointObj = new List<GameObject>[paths.Length];
        for (int i = 0; i < paths.Length; i++)
        {
            AllListPointObj[i] = new List<GameObject>();
            // The part of a step left over at a corner carries on into the next segment, so
            // the spacing stays even around corners.
            float rest = 0;
            for (int c = 0; c < paths[i].childCount - 1; c++)
            {
                Vector3 from = paths[i].GetChild(c).position;
                Vector3 to = paths[i].GetChild(c + 1).position;
                float length = Vector3.Distance(from, to);
                for (; rest <= length; rest += distance)
                {
                    GameObject point = new GameObject("Point");
                    point.transform.position = Vector3.MoveTowards(from, to, rest);
                    point.transform.SetParent(transform);
                    AllListPointObj[i].Add(point);
                }
                rest -= length;
            }
        }
    }
}
