/*
 * Shows and hides an Android AdMob banner at the bottom center through Prime31. The banner is
 * created on the first show; later shows only unhide it.
 */
using System;
using BundleFramework.AD;
using BundleFramework.Managers;
using Prime31;
using UnityEngine;

public class AdmobBannerADImpl : BannerAdHandlerMB, IBannerAdHandler
{
    public event EventHandler OnAdError;
    public override IBannerAdHandler Handler
    {
        get => this;
    }

    bool bannerAlreadyCreated = false;

    private void Awake()
    {

    }
    public void HideBannerAds() {
        AdMobAndroid.hideBanner(true);
    }

    public void ShowBannerAds() {
        // The flag is set before createBanner, so every later call unhides the existing banner
        // instead of creating a new one. HideBannerAds never clears the flag.
        if (bannerAlreadyCreated) {
            AdMobAndroid.hideBanner(false);
        }
        else {
            bannerAlreadyCreated = true;
            AdMobAndroid.createBanner(SelnetixGames.BundleData.AdMobID, AdMobAndroidAd.BANNER, AdMobAdPlacement.BottomCenter);
        }
    }
}
