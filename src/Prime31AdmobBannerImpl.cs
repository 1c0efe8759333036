/*
 * Manages an Android AdMob banner at the bottom center through Prime31. Two flags track whether
 * the banner exists and whether it is showing, so repeated show or hide calls reach the plugin
 * only when the state actually changes.
 */
using System;
using BundleFramework.AD;
using SelnetixGames;
using Prime31;
using UnityEngine;

public class Prime31AdmobBannerImpl : BannerAdHandlerMB, IBannerAdHandler
{
    public event EventHandler OnAdError;
    public override IBannerAdHandler Handler
    {
        get => this;
    }
    private bool isBannerCreated;
    private bool isShowingBanner;

    public void ShowBannerAds() {
        CreateBannerIfNeeded();
        ShowBanner();
	}
	
    public void HideBannerAds() {
        HideBanner();
	}
	
    private void CreateBannerIfNeeded() {
        if (!isBannerCreated) {
            isBannerCreated = true;
            // A new banner counts as showing, so the ShowBanner call that ShowBannerAds makes
            // right after this sends no extra unhide.
            isShowingBanner = true;
            AdMobAndroid.createBanner(BundleData.AdMobID, AdMobAndroidAd.BANNER, AdMobAdPlacement.BottomCenter);
        }
    }

    private void ShowBanner() {
        if (!isShowingBanner) {
            isShowingBanner = true;
            AdMobAndroid.hideBanner(false);
        }
    }

    private void HideBanner() {
        if (isShowingBanner) {
            isShowingBanner = false;
            AdMobAndroid.hideBanner(true);
        }
    }
}
