/*
 * Reads the game's bundle settings from the records that GDEDataManager holds: the ad ID from the
 * BundleID record, and one IAP item for each InAppPurchasesID member. Each get reads the data
 * again and builds new objects, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using BundleFramework.IAP;
using GameDataEditor;

namespace SelnetixGames
{
    /// <summary>The game's bundle settings, read from the game data that GDEDataManager holds.</summary>
    public static class BundleData
    {
        public static string AdMobID
        {
            get {
                Dictionary<string, object> dict;
                // The record's raw field dictionary is loaded into a typed GDEBundleIDData, and
                // its AdIDString is returned as the ad ID.
                GDEDataManager.Get("BundleID", out dict);
                GDEBundleIDData bundleID = new GDEBundleIDData();
                bundleID.LoadFromDict("BundleID", dict);
                return bundleID.AdIDString;
            }
        }

        /// <summary>One item per Enums.InAppPurchasesID, its itemCode from the record of that name.</summary>
        public static IAPBundle BundleIAP
        {
            get {
                IAPBundle bundle = new IAPBundle();
                // Enum.GetValues returns members in value order, so items go RemoveAds then
                // CoinPack. Each item is looked up by its member name, such as "RemoveAds".
                foreach (Enums.InAppPurchasesID id in Enum.GetValues(typeof(Enums.InAppPurchasesID))) {
                    Dictionary<string, object> dict;
                    GDEDataManager.Get(id.ToString(), out dict);
                    string itemCode;
                    dict.TryGetString("itemCode", out itemCode);
                    bundle.items.Add(new IAPItem { id = id, itemCode = itemCode });
                }
                return bundle;
            }
        }
    }
}
