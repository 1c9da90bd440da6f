// Stand-in for the Prime31 Google billing plug-in (GoogleIAB, GoogleIABManager): there is no store
// here, so it answers unpaid. Its events come on the frame after the call. Only a test's own call
// of ApproveForTest makes a purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
    }

    public class GoogleSkuInfo
    {
        public string productId;
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;

        internal static void Reset()
        {
            billingSupportedEvent = null;
            queryInventorySucceededEvent = null;
            purchaseSucceededEvent = null;
            consumePurchaseSucceededEvent = null;
            purchaseFailedEvent = null;
        }

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
        internal static void PurchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
        internal static void ConsumeSucceeded(GooglePurchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
        internal static void PurchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
    }

    public static class GoogleIAB
    {
        /// <summary>The products this player owns: none, unless a test approved one.</summary>
        static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

        public static void init(string publicKey)
        {
            // publicKey is ignored and billing is always reported as supported, where the real
            // plug-in can report that billing is not supported.
            Engine.Later(GoogleIABManager.BillingSupported);
        }

        public static void queryInventory(string[] skus)
        {
            List<GooglePurchase> purchases = new List<GooglePurchase>(owned);
            List<GoogleSkuInfo> info = new List<GoogleSkuInfo>();
            // Each sku detail here carries only its productId, while the real plug-in's sku
            // details also carry the store's price, title and description.
            foreach (string sku in skus) info.Add(new GoogleSkuInfo { productId = sku });
            Engine.Later(() => GoogleIABManager.InventoryQueried(purchases, info));
        }

        public static void purchaseProduct(string sku)
        {
            Console.WriteLine("GoogleIAB.purchaseProduct: " + sku + " (unpaid)");
            Engine.Later(() => GoogleIABManager.PurchaseFailed("The purchase of " + sku + " was not paid.", 1));
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase = owned.Find(p => p.productId == sku) ?? new GooglePurchase { productId = sku };
            owned.Remove(purchase);
            Engine.Later(() => GoogleIABManager.ConsumeSucceeded(purchase));
        }

        /// <summary>For tests only: the store approves a purchase of the product, as if it was paid.</summary>
        public static void ApproveForTest(string sku)
        {
            GooglePurchase purchase = new GooglePurchase { productId = sku };
            owned.Add(purchase);
            Engine.Later(() => GoogleIABManager.PurchaseSucceeded(purchase));
        }

        internal static void Reset() { owned.Clear(); GoogleIABManager.Reset(); }
    }
}
