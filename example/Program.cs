// The start: it does Unity's part and no more. It loads the game data, builds the scene, steps
// frames, presses buttons and prints what happens.
using System;
using System.Collections.Generic;
using System.IO;
using BundleFramework.IAP;
using BundleFramework.Managers;
using GameDataEditor;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds each FrameLoop.Step adds to the clock; at 0.1 the closing loop runs frames 1 to 10
    /// (1 / 0.1), one second of game time.
    /// </summary>
    public const float FrameTime = 0.1f;
    /// <summary>
    /// Resolved from the build output folder, not the working directory, so the example and Scene
    /// load the same file wherever they run from; --data replaces it.
    /// </summary>
    public static readonly string GameData = Path.Combine(AppContext.BaseDirectory, "Resources", "gde_data.json");

    public static void Main(string[] args)
    {
        string data = GameData;
        string banner = nameof(Prime31AdmobBannerImpl);
        List<string> items = new List<string>();
        // A flag takes the next argument as its value through ++i, which also skips that argument;
        // every other argument is an item name.
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--data")
                data = args[++i];
            else if (args[i] == "--banner")
                banner = args[++i];
            else
                items.Add(args[i]);
        }

        // Must come before PrintRecord, which reads the records that this loads.
        GDEDataManager.Init(data);
        PrintRecord(new GDEBundleIDData(), "BundleID");
        PrintRecord(new GDEPushNotificationData(), "Push");

        GameObject store = BuildStore();
        GameObject bannerObject = BuildBanner(banner);
        GameObject sprite = BuildSprite(3);
        // This first step gives each behaviour built above its Start and a first Update before any
        // purchase, ad call or frame below.
        FrameLoop.Step(FrameTime);

        // GetComponent matches by type, so this finds whichever store component derives from
        // IAPHandlerMB.
        IIAPHandler handler = store.GetComponent<IAPHandlerMB>().Handler;
        foreach (string item in items) {
            Console.WriteLine(item + " price: " + handler.GetLocalizedPriceString(item));
            Enums.InAppPurchasesID id;
            // Only names of Enums.InAppPurchasesID members reach item data and a purchase; any
            // other name stops after its price line.
            try {
                id = Enums.InAppPurchasesIDEnumFromString(item);
            }
            catch (ArgumentException) {
                continue;
            }
            Console.WriteLine(item + " itemCode: " + handler.GetStoreItemData(item).itemCode);
            Press(id);
        }
        Console.WriteLine("Restoring purchases on " + Application.platform);
        handler.RestorePurchases();
        // On IPhonePlayer the restore result comes on a later Update, as PurchaseTests expects, so
        // a step follows the call.
        FrameLoop.Step(FrameTime);

        AdManager ads = bannerObject.GetComponent<AdManager>();
        Console.WriteLine("Banner through " + banner + ": show, hide, show");
        ads.ShowBanner();
        ads.HideBanner();
        ads.ShowBanner();

        SpriteRenderer renderer = sprite.GetComponent<SpriteRenderer>();
        for (int frame = 1; frame <= 1 / FrameTime; frame++) {
            FrameLoop.Step(FrameTime);
            Console.WriteLine("Frame " + frame + ": " + renderer.sprite.name);
        }
    }

    static void PrintRecord(IGDEData record, string key)
    {
        GDEDataManager.Get(key, out Dictionary<string, object> dict);
        record.LoadFromDict(key, dict);
        foreach (var property in record.GetType().GetProperties())
            Console.WriteLine(key + "." + property.Name + " = " + property.GetValue(record));
    }

    public static GameObject BuildStore()
    {
        GameObject store = new GameObject("Store");
        store.AddComponent<UnityIAPImpl>();
        store.AddComponent<SampleIAPManager>();
        return store;
    }

    /// <summary>
    /// The handler goes on before AdManager because AddComponent on an active object runs Awake at
    /// once, and AdManager's Awake looks the handler up; an unknown name throws before AdManager is
    /// added.
    /// </summary>
    public static GameObject BuildBanner(string handler)
    {
        GameObject banner = new GameObject("Banner");
        if (handler == nameof(AdmobBannerADImpl))
            banner.AddComponent<AdmobBannerADImpl>();
        else if (handler == nameof(Prime31AdmobBannerImpl))
            banner.AddComponent<Prime31AdmobBannerImpl>();
        else
            throw new ArgumentException("Unknown banner handler: " + handler);
        banner.AddComponent<AdManager>();
        return banner;
    }

    /// <summary>A sprite object with blank placeholder frames, animated at 5 fps.</summary>
    public static GameObject BuildSprite(int frameCount)
    {
        GameObject sprite = new GameObject("Sprite");
        // Built inactive so AnimateSprite's Awake and OnEnable run only at activation, after
        // frames and fps are set; on an active object AddComponent would run them at once, with no
        // frames.
        sprite.SetActive(false);
        sprite.AddComponent<SpriteRenderer>();
        AnimateSprite animation = sprite.AddComponent<AnimateSprite>();
        animation.frames = new Sprite[frameCount];
        for (int i = 0; i < frameCount; i++)
            animation.frames[i] = new Sprite { name = "sprite " + (i + 1) };
        animation.fps = 5;
        sprite.SetActive(true);
        return sprite;
    }

    /// <summary>Presses a DoPurchaseItem button for the item.</summary>
    public static void Press(Enums.InAppPurchasesID id)
    {
        GameObject button = new GameObject(id + " button");
        // Kept inactive until itemID is set, for the same reason as in BuildSprite.
        button.SetActive(false);
        DoPurchaseItem purchase = button.AddComponent<DoPurchaseItem>();
        purchase.itemID = id;
        button.SetActive(true);
        purchase.DoBuy();
    }
}
