/*
 * Handles in-app purchases. Start initialises the billing plugin with publicKey and subscribes to
 * its success and failure events, and OnDestroy removes both handlers. BuyFromMyket records what
 * kind of product is being bought before starting the purchase, and the success handler uses that
 * stored kind to tell the gun shop to unlock either one gun or all guns.
 */
using MyketPlugin;
using UnityEngine;

public class Purchase : MonoBehaviour
{
    private readonly string publicKey = "YOUR_MYKET_PUBLIC_KEY";
    /// <summary>
    /// Only one pending purchase is tracked; calling BuyFromMyket again before the first finishes
    /// overwrites this kind.
    /// </summary>
    private ProductKind currentProductType;
    [SerializeField] private GunPreview gunShop;

    #region IAP MANAGER
    private void Start()
    {
        MyketIAB.init(publicKey);
        IABEventManager.purchaseSucceededEvent += SuccsessPayment;
        IABEventManager.purchaseFailedEvent += FailPayment;

        if (gunShop == null)
        {
            Debug.LogWarning("drag and drop GunShop script");
        }
    }

    private void OnDestroy()
    {
        IABEventManager.purchaseSucceededEvent -= SuccsessPayment;
        IABEventManager.purchaseFailedEvent -= FailPayment;
    }

    public void BuyFromMyket(string GunID, ProductKind type)
    {
        // Set before purchaseProduct so the kind is already in place when the success event
        // arrives.
        currentProductType = type;
        MyketIAB.purchaseProduct(GunID);
    }

    public void SuccsessPayment(MyketPurchase product)
    {
        Debug.Log("##############################################################BOUGHT");
        AudioManager.current.Play("Buy");

        // Any kind other than Gun or AllGuns still plays the sound but unlocks nothing.
        switch (currentProductType)
        {
            case ProductKind.Gun:
                gunShop.BuyConfiguration();
                break;

            case ProductKind.AllGuns:
                gunShop.AllGunsAreBought();
                break;
        }
    }

    public void FailPayment(string error)
    {
        Debug.Log("======================================================FAIL : " + error);
    }
    #endregion
}
