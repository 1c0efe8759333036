/*
 * Finds the scene's IAP handler in Awake, attaches a log line to each of its four events, and
 * forwards purchases by enum name. Awake needs an active IAPHandlerMB already present, so the
 * handler component must be added first; otherwise Handler is read from null.
 */
using BundleFramework.IAP;
using UnityEngine;

/// <summary>Hands purchases to the scene's IAP handler and logs what the handler reports.</summary>
public class SampleIAPManager : MonoBehaviour
{
    private IIAPHandler iapHandler;

    void Awake()
    {
        iapHandler = FindObjectOfType<IAPHandlerMB>().Handler;
        iapHandler.OnPurchaseSuccessful += (sender, e) => Debug.Log("SampleIAPManager: purchase successful: " + e.StoreItemID);
        iapHandler.OnPurchaseFailure += (sender, e) => Debug.Log("SampleIAPManager: purchase failed");
        iapHandler.OnRestoreSuccessful += (sender, e) => Debug.Log("SampleIAPManager: restore successful");
        iapHandler.OnRestoreFailure += (sender, e) => Debug.Log("SampleIAPManager: restore failed");
    }

    public void Purchase(Enums.InAppPurchasesID id)
    {
        iapHandler.PurchaseStoreItem(id.ToString());
    }
}
