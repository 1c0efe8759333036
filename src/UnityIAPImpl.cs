/*
 * Connects the bundle's IAP item list to Unity IAP. Start registers every bundle item as a
 * consumable product, and Unity IAP later calls OnInitialized with the controller and extensions.
 * These are kept in static fields, and purchases, price lookups and restores all check them.
 * String ids are turned into the enum and looked up in BundleData to get the item's itemCode,
 * which is the store product id. Results reach callers only through the events; restore results
 * are flagged in a callback and raised in the next Update.
 */
using System;
using System.Collections.Generic;
using BundleFramework.IAP;
using GameDataEditor;
using SelnetixGames;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAPImpl : IAPHandlerMB, IIAPHandler, IStoreListener
{
    public event EventHandler OnPurchaseFailure;
    public event EventHandler OnRestoreSuccessful;
    public event EventHandler OnRestoreFailure;
    public event EventHandler<PurchaseSuccessfulEventArgs> OnPurchaseSuccessful;

    /// <summary>
    /// Needs no store state, so this works even before Unity IAP has initialized.
    /// </summary>
    IAPItem IIAPHandler.GetStoreItemData(string id) {
        Enums.InAppPurchasesID purchaseId = Enums.InAppPurchasesIDEnumFromString(id);
        return BundleData.BundleIAP.GetItem(purchaseId);
    }

    /// <summary>
    /// IsInitialized depends on both of these stored values being non-null.
    /// </summary>
    void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        // Overall purchasing system, configured with products for the app.
        Debug.Log("UnityIAPImpl::OnInitialized => PASS");

        // Store specific subsystem, for accessing device-specific store features.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    void IStoreListener.OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("UnityIAPImpl::OnInitializeFailed => FAIL : " + error);
    }

    void IStoreListener.OnPurchaseFailed(Product i, PurchaseFailureReason p) {
        // The failure event is raised with null args, so subscribers get no failure reason.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", i.definition.storeSpecificId, p));

        if (OnPurchaseFailure != null) {
            OnPurchaseFailure(this, null);
        }
    }

    /// <summary>
    /// Per the comment in RestorePurchases, restored Apple transactions also arrive here, so they
    /// raise OnPurchaseSuccessful too. Returning Complete tells Unity IAP the purchase is finished
    /// once the event handlers return.
    /// </summary>
    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e) {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));

        PurchaseSuccessfulEventArgs purchaseSuccessfulArgs = new PurchaseSuccessfulEventArgs();
        // InitializePurchasing uses itemCode as both the product id and the Google Play id, so
        // subscribers receive the item's itemCode here.
        purchaseSuccessfulArgs.StoreItemID = e.purchasedProduct.definition.storeSpecificId;

        if (OnPurchaseSuccessful != null) {
            // Fire the event
            OnPurchaseSuccessful(this, purchaseSuccessfulArgs);
        }

        Debug.Log("ProcessPurchase: END");
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// OnPurchaseFailure is raised when the store is not initialized, when the product is missing
    /// or not purchasable, or when any step throws. Success is never reported here; it comes later
    /// through ProcessPurchase.
    /// </summary>
    void IIAPHandler.PurchaseStoreItem(string id) {
        try {
            if (IsInitialized()) {
                Enums.InAppPurchasesID purchaseId = Enums.InAppPurchasesIDEnumFromString(id);
                IAPItem item = BundleData.BundleIAP.GetItem(purchaseId);

                // Lookup the product in our product database using the id we want to buy
                Product product = m_StoreController.products.WithID(item.itemCode);

                // Ensure product is found, avaliable and purchaseable
                if (product != null && product.availableToPurchase) {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // Purchase
                    m_StoreController.InitiatePurchase(product);
                }
                else {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");

                    if (OnPurchaseFailure != null) {
                        OnPurchaseFailure(this, null);
                    }
                }
            }
            else {
                Debug.Log("BuyProductID FAIL. Not initialized.");

                if (OnPurchaseFailure != null) {
                    OnPurchaseFailure(this, null);
                }
            }
        }
        catch (Exception e) {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);

            if (OnPurchaseFailure != null) {
                OnPurchaseFailure(this, null);
            }
        }
    }

    /// <summary>
    /// Returns "NOT AVAILABLE" before initialization or when any step throws. If WithID returns
    /// null, reading metadata throws NullReferenceException, and that exception is caught here.
    /// </summary>
    string IIAPHandler.GetLocalizedPriceString(string id) {
        try {
            if (IsInitialized()) {
                Enums.InAppPurchasesID purchaseId = Enums.InAppPurchasesIDEnumFromString(id);
                IAPItem item = BundleData.BundleIAP.GetItem(purchaseId);

                Product product = m_StoreController.products.WithID(item.itemCode);

                return product.metadata.localizedPriceString;
            }
            else {
                return "NOT AVAILABLE";
            }
        }
        catch (Exception) {
            return "NOT AVAILABLE";
        }
    }

    void IIAPHandler.RestorePurchases() {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized()) {
            // ... report the situation and stop restoring. Consider either
            // waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");

            if (OnRestoreFailure != null) {
                OnRestoreFailure(this, null);
            }

            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.

            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

                // The callback only records the result in a flag; Update raises the matching event
                // on the next frame.
                if (result) {
                    fireRestoreIsSuccessful = true;
                }
                else {
                    fireRestoreIsFailure = true;
                }
            });
        }
        else {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);

            if (OnRestoreFailure != null) {
                OnRestoreFailure(this, null);
            }
        }
    }

    public override IIAPHandler Handler
    {
        get => this;
    }

    /// <summary>
    /// Initialization is skipped when the shared static controller already exists. The log below
    /// prints even though initialization finishes asynchronously and may still fail.
    /// </summary>
    void Start() {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();

            Debug.Log("Purchasing Initialized!");
        }
    }

    public void InitializePurchasing() {
        // Repeated calls after a successful initialization do nothing.
        if (IsInitialized()) {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        List<IAPItem> items = BundleData.BundleIAP.items;

        foreach (IAPItem item in items) {
            // Each product's id and its Google Play id are both itemCode, and every item is
            // registered as Consumable whatever its real kind.
            builder.AddProduct(item.itemCode, ProductType.Consumable, new IDs
            {
                {item.itemCode, "GooglePlay"}
            });
        }

        // Initialization runs asynchronously. This instance later gets OnInitialized or
        // OnInitializeFailed, and until then IsInitialized returns false.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// These flags are set by the Apple restore callback and cleared in Update.
    /// </summary>
    bool fireRestoreIsSuccessful = false;
    bool fireRestoreIsFailure = false;

    /// <summary>
    /// These are static, so the store connection is shared by all instances and survives the
    /// component being recreated.
    /// </summary>
    static IStoreController m_StoreController; 
    static IExtensionProvider m_StoreExtensionProvider;

    private bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    private void Update() {
        // Each flag is cleared before its event is raised, so one restore result raises its event
        // only once.
        if (fireRestoreIsSuccessful) {
            fireRestoreIsSuccessful = false;
            if (OnRestoreSuccessful != null) {
                OnRestoreSuccessful(this, null);
            }
        }
        if (fireRestoreIsFailure) {
            fireRestoreIsFailure = false;
            if (OnRestoreFailure != null) {
                OnRestoreFailure(this, null);
            }
        }
    }
}
