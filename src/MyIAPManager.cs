/*
 * Connects to the in-app purchasing service at Start and keeps the controller it hands back, so
 * BuyProductID needs OnInitialized to have run first. A purchase the store confirms is saved as
 * PlayerPrefs int 1 under the product id and reported complete, and a refused one is only logged.
 * The first listed id, removeads, is the key the purchase is stored under.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class PurchaseID
{
    public string purchaseID;
}

public class MyIAPManager : MonoBehaviour, IStoreListener
{
    // The first product is the remove-ads purchase.
    public static List<PurchaseID> purchaseIDController = new List<PurchaseID>
    {
        new PurchaseID { purchaseID = "removeads" }
    };
    IStoreController storeController;

    void Start()
    {
        UnityPurchasing.Initialize(this);
    }

    public void OnInitialized(IStoreController controller)
    {
        storeController = controller;
    }

    public void BuyProductID(string productId, int index)
    {
        storeController.InitiatePurchase(productId);
    }

    // A paid product is recorded as bought.
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        PlayerPrefs.SetInt(e.purchasedProduct.definition.id, 1);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("purchase of " + product.definition.id + " refused: " + reason);
    }
}
