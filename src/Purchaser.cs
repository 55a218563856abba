using Store;
using UnityEngine;

/// <summary>
/// Buys products from the store. The callback gets the product id once it is paid, or null when
/// the purchase fails, so callers compare the id before granting anything.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser instance = null;
    public delegate void EventDelegate(string productID);

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void BuyProductID(string productId, EventDelegate onComplete)
    {
        Billing.Purchase(productId, paid => onComplete(paid ? productId : null));
    }

    public string GetPrice(string productId)
    {
        return Billing.GetPrice(productId);
    }
}
