/*
 * Applies one sorting order to every Renderer on this object and all of its descendants. Setting
 * OrderLayer stores the value and walks the hierarchy recursively, and Start reapplies the
 * inspector value. Writing orderLayer directly changes no renderer until the property is set.
 */
using UnityEngine;

public class SortingOrderGroup : MonoBehaviour
{
    public int orderLayer;
    public int OrderLayer
    {
        set
        {
            orderLayer = value;
            SetLayer(transform, value);
        }
        get
        {
            return orderLayer;

        }
    }
    void Start()
    {
        OrderLayer = orderLayer;
    }
    void SetLayer(Transform target, int orderLayer)
    {
        if (target.GetComponent<Renderer>())
        {
            target.GetComponent<Renderer>().sortingOrder = orderLayer;
        }
        for (int i = 0; i < target.transform.childCount; i++)
        {
            SetLayer(target.transform.GetChild(i), orderLayer);
        }
    }
}
