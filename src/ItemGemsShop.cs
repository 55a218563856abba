/*
 * One gem pack in the shop: its bonus, shown on start, a center point for the reward effect, and a
 * product id.
 */
using TMPro;
using UnityEngine;

public class ItemGemsShop : MonoBehaviour
{
    [SerializeField] private int bonus;

    [SerializeField] private TextMeshPro bonusText;

    [SerializeField] private Transform center;

    public int Bonus
    {
        get { return bonus; }
    }

    private void Start()
    {
        bonusText.text = Bonus.ToString();
    }

    public Transform Center
    {
        get { return center; }
    }

    public string id
    {
        get
        {
            // Without a ShowPriceItem the id is null, which BoardShop treats as a rewarded-video
            // pack.
            if (GetComponent<ShowPriceItem>())
                return GetComponent<ShowPriceItem>().id;
            else
                return null;
        }
    }
}
