/*
 * Tests the store handler that Scene builds once: prices for bundle items, item codes, paid and
 * unpaid purchases, and restores per platform. xUnit makes a new instance for each test, so
 * reported starts empty, but the handler is shared: subscriptions from earlier instances stay
 * attached and only add to their own, unchecked lists.
 */
using System;
using System.Collections.Generic;
using BundleFramework.IAP;
using SelnetixGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
    readonly IIAPHandler handler = Scene.Start();
    readonly List<string> reported = new List<string>();

    public PurchaseTests()
    {
        handler.OnPurchaseSuccessful += (sender, e) => reported.Add(e.StoreItemID);
        handler.OnPurchaseFailure += (sender, e) => reported.Add("purchase failed");
        handler.OnRestoreSuccessful += (sender, e) => reported.Add("restored");
        handler.OnRestoreFailure += (sender, e) => reported.Add("restore failed");
    }

    [Fact]
    public void SetUpRegistersEveryBundleItemWithTheStore()
    {
        foreach (IAPItem item in BundleData.BundleIAP.items)
            Assert.Equal("$0.99", handler.GetLocalizedPriceString(item.id.ToString()));
    }

    [Fact]
    public void ItemDataHasTheItemCodeOfItsRecord()
    {
        Assert.Equal("com.example.game.coinpack", handler.GetStoreItemData("CoinPack").itemCode);
    }

    [Fact]
    public void PressingBuyFailsUnpaidAndReportsThePaidItemsStoreId()
    {
        // PaysPurchases is false here, so this press must fail; the paid press below must report
        // the store-specific id, not the enum name.
        Program.Press(Enums.InAppPurchasesID.RemoveAds);
        UnityPurchasing.PaysPurchases = true;
        try {
            Program.Press(Enums.InAppPurchasesID.RemoveAds);
        }
        finally {
            // Reset in finally so that a throwing press cannot leave later tests paying.
            UnityPurchasing.PaysPurchases = false;
        }
        Assert.Equal(new[] { "purchase failed", "com.example.game.removeads" }, reported);
    }

    [Fact]
    public void UnknownIdHasNoPriceAndFailsThePurchase()
    {
        // An id with no registered product gets the fallback price string, and its purchase fails
        // like an unpaid one.
        Assert.Equal("NOT AVAILABLE", handler.GetLocalizedPriceString("Nope"));
        handler.PurchaseStoreItem("Nope");
        Assert.Equal(new[] { "purchase failed" }, reported);
    }

    [Fact]
    public void RestoreFailsAtOnceOffAppleAndOnIPhoneReportsOnTheNextUpdate()
    {
        RuntimePlatform platform = Application.platform;
        try {
            // Off Apple platforms the failure is reported within the call; on IPhonePlayer nothing
            // is reported until a frame step runs Update.
            Application.platform = RuntimePlatform.LinuxPlayer;
            handler.RestorePurchases();
            Assert.Equal(new[] { "restore failed" }, reported);

            Application.platform = RuntimePlatform.IPhonePlayer;
            handler.RestorePurchases();
            Assert.Equal(new[] { "restore failed" }, reported);
            FrameLoop.Step(Program.FrameTime);
            Assert.Equal(new[] { "restore failed", "restored" }, reported);
        }
        finally {
            Application.platform = platform;
        }
    }
}
