// Stand-in for the OpenIAB store plug-in (OnePF), which is not on these machines: it remembers the
// SKUs mapped and whether it was set up, and answers unpaid. Only a test's own call sets paying.
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public class Purchase
    {
        public string Sku { get; set; }
    }

    public static class OpenIAB
    {
        static readonly HashSet<string> skus = new HashSet<string>();
        static bool isSetUp;

        /// <summary>False unless a test sets it: no purchase is paid.</summary>
        public static bool paying;

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            skus.Add(sku);
        }

        public static void init(Options options)
        {
            isSetUp = true;
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (paying && isSetUp && skus.Contains(sku))
                OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
        }
    }
}

public static class OpenIABEventManager
{
    public static event System.Action<OnePF.Purchase> purchaseSucceededEvent;

    internal static void PurchaseSucceeded(OnePF.Purchase purchase)
    {
        purchaseSucceededEvent?.Invoke(purchase);
    }
}
