/*
 * Fills its price label on start from Purchaser, using its product id.
 */
using TMPro;
using UnityEngine;

public class ShowPriceItem : MonoBehaviour
{
    [SerializeField] private TextMeshPro textPrice;
    public string id;

    void Start()
    {
        textPrice.text = Purchaser.instance.GetPrice(id);
    }
}
