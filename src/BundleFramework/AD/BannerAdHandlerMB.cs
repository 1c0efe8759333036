using UnityEngine;

namespace BundleFramework.AD
{
    /// <summary>The scene's component that gives the banner ad handler.</summary>
    public abstract class BannerAdHandlerMB : MonoBehaviour
    {
        public abstract IBannerAdHandler Handler { get; }
    }
}
