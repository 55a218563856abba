/*
 * Holds an inspector list of objects, reached through Instance, which the last Awake sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticObj : MonoBehaviour
{
    public List<GameObject> listObj = new List<GameObject>();
    public static StaticObj Instance = null;
    void Awake()
    {
        Instance = this;
    }

}
