// Stand-in for Prime31's Google Play billing plug-in. There is no store here: it answers unpaid. Nothing is owned
// unless a test's own call adds to ownedProducts, and only a test, acting as the store, raises a purchase event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;

        public override string ToString()
        {
            return "GooglePurchase " + productId;
        }
    }

    public class GoogleSkuInfo
    {
        public string productId;

        public override string ToString()
        {
            return "GoogleSkuInfo " + productId;
        }
    }

    public class GoogleIAB
    {
        public static List<string> ownedProducts = new List<string>();

        public static void init(string publicKey)
        {
            Debug.Log("GoogleIAB.init with key " + publicKey);
        }

        public static void queryInventory(string[] skus)
        {
            // This answers at once, inside this call, and never fails, while the plug-in answers
            // later through these events.
            GoogleIABManager.queryInventorySucceededEvent?.Invoke(
                skus.Where(ownedProducts.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
                skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
        }
    }

    // The store's answers; a test raises purchaseSucceededEvent or purchaseFailedEvent as the store would.
    public class GoogleIABManager
    {
        public static Action<GooglePurchase> purchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
    }

    public class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is IEnumerable list)
            {
                foreach (object item in list)
                {
                    Debug.Log(item);
                }
            }
            else
            {
                Debug.Log(obj);
            }
        }
    }
}
