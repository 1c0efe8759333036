using BundleFramework.AD;
using UnityEngine;

namespace BundleFramework.Managers
{
    /// <summary>Shows and hides the banner through the scene's banner ad handler.</summary>
    public class AdManager : MonoBehaviour
    {
        private IBannerAdHandler bannerAdHandler;

        void Awake()
        {
            bannerAdHandler = FindObjectOfType<BannerAdHandlerMB>().Handler;
        }

        public void ShowBanner()
        {
            bannerAdHandler.ShowBannerAds();
        }

        public void HideBanner()
        {
            bannerAdHandler.HideBannerAds();
        }
    }
}
