// Stand-in for the Prime31 Google Play billing plug-in (Prime31.GoogleIAB, GoogleIABManager): every purchase is
// answered unpaid; only a test's call to RaisePurchaseSucceeded reports a paid one.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class GooglePurchase
    {
    }

    public static class GoogleIAB
    {
        public static List<string> PurchasesAsked = new List<string>();

        public static void init(string publicKey) { }
        public static void queryInventory(string[] skus) { }

        /// <summary>Always unpaid: the purchase is recorded and never reported as paid.</summary>
        public static void purchaseProduct(string sku)
        {
            PurchasesAsked.Add(sku);
        }
    }

    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;

        internal static void Reset()
        {
            purchaseSucceededEvent = null;
            GoogleIAB.PurchasesAsked.Clear();
        }

        /// <summary>For tests only: reports a paid purchase of the product.</summary>
        public static void RaisePurchaseSucceeded(string sku)
        {
            if (purchaseSucceededEvent != null)
                purchaseSucceededEvent(new GooglePurchase());
        }
    }
}
