// Stand-in for the OpenIAB billing plug-in (namespace OnePF): a store that answers at once through
// OpenIABEventManager. Every purchase is unpaid unless a test's own call sets OpenIAB.pays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING }

    public class Options
    {
        public bool checkInventory;
        public string[] prefferedStoreNames;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase
    {
        public string Sku;
        public override string ToString() => "Purchase of " + Sku;
    }

    public class Inventory
    {
        internal readonly List<Purchase> purchases = new List<Purchase>();
        public override string ToString() => "Inventory [" + string.Join(", ", purchases) + "]";
    }

    public static class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
    }

    public static class OpenIAB
    {
        /// <summary>Set only by a test's own call: the store then takes payment.</summary>
        public static bool pays;
        static readonly Dictionary<string, string> skus = new Dictionary<string, string>();
        static readonly Inventory inventory = new Inventory();

        /// <summary>
        /// storeName is ignored in this stub, so one store SKU is kept per SKU whichever store is
        /// named. OpenIAB keeps a separate mapping for each store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) => skus[sku] = storeSku;

        public static void init(Options options)
        {
            if (options.prefferedStoreNames.Any(options.storeKeys.ContainsKey))
                OpenIABEventManager.billingSupportedEvent?.Invoke();
            else
                OpenIABEventManager.billingNotSupportedEvent?.Invoke("no key for a preferred store");
        }

        public static void queryInventory() => OpenIABEventManager.queryInventorySucceededEvent?.Invoke(inventory);

        public static void purchaseProduct(string sku)
        {
            if (!skus.ContainsKey(sku))
                OpenIABEventManager.purchaseFailedEvent?.Invoke(4, "unknown SKU " + sku);
            else if (!pays)
                OpenIABEventManager.purchaseFailedEvent?.Invoke(1, "unpaid: " + skus[sku] + " was not bought");
            else
            {
                var purchase = new Purchase { Sku = sku };
                inventory.purchases.Add(purchase);
                OpenIABEventManager.purchaseSucceededEvent?.Invoke(purchase);
            }
        }
    }
}
