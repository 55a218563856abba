// Stand-in for the app store's in-app billing behind Purchaser. The Player lists the products with
// their price strings. No one pays here, so every purchase is answered unpaid, except those a
// test has paid for with PayNextPurchase.
using System;
using System.Collections.Generic;

namespace Store
{
    public static class Billing
    {
        private static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        private static int paidPurchases;

        public static void AddProduct(string productId, string price)
        {
            prices[productId] = price;
        }

        /// <summary>The product's price string, or null for a product the store does not sell.</summary>
        public static string GetPrice(string productId)
        {
            prices.TryGetValue(productId, out string price);
            return price;
        }

        /// <summary>Answers true only for a product on sale that a test has paid for.</summary>
        public static void Purchase(string productId, Action<bool> onAnswer)
        {
            bool paid = prices.ContainsKey(productId) && paidPurchases > 0;
            if (paid) paidPurchases--;
            onAnswer(paid);
        }

        /// <summary>For tests only: the next purchase of a product on sale is paid.</summary>
        public static void PayNextPurchase()
        {
            paidPurchases++;
        }
    }
}
