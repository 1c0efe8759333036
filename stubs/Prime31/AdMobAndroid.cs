// Stand-in for Prime31's AdMob plug-in, not an ad service: it shows no ad and logs each request.
using UnityEngine;

namespace Prime31
{
    public enum AdMobAndroidAd { BANNER }

    public enum AdMobAdPlacement { BottomCenter }

    public static class AdMobAndroid
    {
        public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
        {
            Debug.Log("AdMob: create " + type + " banner " + adUnitId + " at " + placement);
        }

        public static void hideBanner(bool shouldHide)
        {
            Debug.Log(shouldHide ? "AdMob: hide banner" : "AdMob: show banner");
        }
    }
}
