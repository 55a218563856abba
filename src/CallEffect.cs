/*
 * Pools effect objects per prefab. Awake registers the scene instance and gives each entry of
 * allEffectSource its own list. Call(index) returns the object StaticFunc.PoolingObj yields for
 * that pair, or null when no instance exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class CallEffect : MonoBehaviour
{
    static CallEffect Instance = null;
    // The failed-drop effect, index 0, as HellFireObj and AdditionSoldierGirlDefense use it.
    public enum TypeEffect { throwShit = 0 }

    [SerializeField] GameObject[] allEffectSource;
    [SerializeField] List<GameObject>[] allListEffect;

    private void Awake()
    {
        Instance = this;

        allListEffect = new List<GameObject>[allEffectSource.Length];
        for (int i = 0; i < allEffectSource.Length; i++)
            allListEffect[i] = new List<GameObject>();
    }

    public static GameObject Call(int effectIndex)
    {
        // The index must lie within allEffectSource, since both arrays share its length.
        if (Instance != null)
            return StaticFunc.PoolingObj(Instance.allListEffect[effectIndex], Instance.allEffectSource[effectIndex]);
        return null;
    }
}
