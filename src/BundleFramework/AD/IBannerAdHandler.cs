/*
 * Banner ad contract that AdManager drives: show, hide, and an error event.
 */
using System;

namespace BundleFramework.AD
{
    public interface IBannerAdHandler
    {
        event EventHandler OnAdError;

        void ShowBannerAds();

        void HideBannerAds();
    }
}
