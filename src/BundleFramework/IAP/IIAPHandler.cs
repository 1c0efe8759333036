/*
 * Store contract for SampleIAPManager and the tests: every method takes an item id string, and
 * purchases and restores return nothing, reporting their outcome only through the four events.
 */
using System;

namespace BundleFramework.IAP
{
    /// <summary>A store's in-app purchases, addressed by Enums.InAppPurchasesID names.</summary>
    public interface IIAPHandler
    {
        event EventHandler OnPurchaseFailure;
        event EventHandler OnRestoreSuccessful;
        event EventHandler OnRestoreFailure;
        event EventHandler<PurchaseSuccessfulEventArgs> OnPurchaseSuccessful;

        IAPItem GetStoreItemData(string id);

        void PurchaseStoreItem(string id);

        string GetLocalizedPriceString(string id);

        void RestorePurchases();
    }
}
