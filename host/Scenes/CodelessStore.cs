using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The part of Unity IAP's codeless buttons the Tools scene holds: the store listener for its products, which
/// starts a button's purchase and hands a completed one's id to the codeless shop, as On Purchase Complete would.
/// </summary>
public class CodelessStore : IStoreListener
{
    readonly CodelessShop shop;
    IStoreController controller;

    public CodelessStore(CodelessShop shop, params (string id, ProductType type)[] products)
    {
        this.shop = shop;
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance(AppStore.CafeBazaar));
        foreach (var (id, type) in products) builder.AddProduct(id, type);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>A codeless button's click: starts its product's purchase.</summary>
    public void Buy(string productId) => controller.InitiatePurchase(productId);

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) => this.controller = controller;

    public void OnInitializeFailed(InitializationFailureReason error) => Debug.Log("Codeless store not initialized: " + error);

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent)
    {
        shop.UpdateStats(purchaseEvent.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) =>
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
}
