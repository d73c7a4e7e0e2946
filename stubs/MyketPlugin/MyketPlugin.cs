// Stand-in for the Myket in-app billing plugin (MyketPlugin): every purchase answers unpaid; only a test may set MyketIAB.answerPaid.
using System;
using UnityEngine;

namespace MyketPlugin
{
    public class MyketPurchase
    {
        internal MyketPurchase(string productId)
        {
            this.productId = productId;
        }

        public string productId { get; }
    }

    /// <summary>The plugin's purchase results, raised through World.Guard.</summary>
    public static class IABEventManager
    {
        static IABEventManager()
        {
            World.ResetDone += () =>
            {
                purchaseSucceededEvent = null;
                purchaseFailedEvent = null;
            };
        }

        public static event Action<MyketPurchase> purchaseSucceededEvent;

        public static event Action<string> purchaseFailedEvent;

        internal static void Succeeded(MyketPurchase purchase) => World.Guard(() => purchaseSucceededEvent?.Invoke(purchase));

        internal static void Failed(string error) => World.Guard(() => purchaseFailedEvent?.Invoke(error));
    }

    /// <summary>Billing calls; answers at once.</summary>
    public static class MyketIAB
    {
        /// <summary>Test switch: when set, purchases succeed.</summary>
        internal static bool answerPaid;

        static string publicKey;

        static MyketIAB()
        {
            World.ResetDone += () => publicKey = null;
        }

        public static void init(string publicKey)
        {
            MyketIAB.publicKey = publicKey;
        }

        public static void purchaseProduct(string productId)
        {
            if (publicKey == null) IABEventManager.Failed("Billing not initialized");
            else if (answerPaid) IABEventManager.Succeeded(new MyketPurchase(productId));
            else IABEventManager.Failed("User canceled the purchase");
        }
    }
}
