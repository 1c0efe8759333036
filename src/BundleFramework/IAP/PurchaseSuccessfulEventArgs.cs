/*
 * Carries the bought item's StoreItemID to OnPurchaseSuccessful subscribers.
 */
using System;

namespace BundleFramework.IAP
{
    public class PurchaseSuccessfulEventArgs : EventArgs
    {
        public string StoreItemID;
    }
}
