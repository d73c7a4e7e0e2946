/*
 * Sells guns through Unity IAP on the CafeBazaar store. Start registers every gun ID plus a
 * combined "AllGuns" product as non-consumables and hands this listener to UnityPurchasing. The
 * store controller arrives in OnInitialized, and only after that can BuyFromBazar start a
 * purchase. On success, ProcessPurchase finds the scene's GunPreview, unlocks either everything or
 * its current configuration, and then reports the purchase complete.
 */
using System;
using UnityEngine; 
using UnityEngine.Purchasing; 
   
  
[Serializable]
class Icon
{
    public string id;
    public Sprite sprite;
}

public class BazarPurchase : MonoBehaviour, IStoreListener
{
    [SerializeField]
    GunData[] guns = default;

    /// <summary>
    /// Stays null until OnInitialized runs, and BuyFromBazar calls through it.
    /// </summary>
    private IStoreController storeController;
    bool isBuyingAllGuns = false;
 


    void Start()
    {
        InitializeProducts();
    }
    void InitializeProducts()
    {

        var module = StandardPurchasingModule.Instance(AppStore.CafeBazaar);
        var builder = ConfigurationBuilder.Instance(module);

        foreach (var gun in guns) 
        {
            builder.AddProduct(gun.ID, ProductType.NonConsumable);
        } 

        // This bundle ID has to match the literal checked in BuyFromBazar and ProcessPurchase.
        builder.AddProduct("AllGuns", ProductType.NonConsumable);


        UnityPurchasing.Initialize(this, builder);
   
    }
    public void BuyFromBazar(string productID)
    {
        isBuyingAllGuns = productID == "AllGuns"; 
        storeController.InitiatePurchase(productID);

        if (isBuyingAllGuns)
            Debug.Log("all guns");
        else 
            Debug.Log("single guns");
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.storeController = controller;
        Debug.Log("Initialized");



    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Initialized Failed");
        Debug.Log(error.ToString());
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("purchase Failed");
        Debug.Log(failureReason);
       

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent)
    {
        Debug.Log("Product Purchased");
        var gunPreview = FindObjectOfType<GunPreview>();
         
        if (gunPreview == null)
            Debug.LogWarning("gun preview not found!"); 

        //Unlocking the purchased Products
        var purchasedId = purchaseEvent.purchasedProduct.definition.id;
        if (purchasedId == "AllGuns")
        {
            gunPreview.AllGunsAreBought();
            Debug.Log("All guns purchased");
           
        }
        else
        {
            // Any other product calls BuyConfiguration with no arguments, so the purchased ID is
            // not passed on.
            gunPreview.BuyConfiguration();
        }


        // Complete tells Unity IAP the purchase is finished, so it is not delivered again on a
        // later launch.
        return PurchaseProcessingResult.Complete;
     
    }

}
