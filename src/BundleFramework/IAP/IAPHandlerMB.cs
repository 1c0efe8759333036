using UnityEngine;

namespace BundleFramework.IAP
{
    /// <summary>The scene's component that gives the IAP handler.</summary>
    public abstract class IAPHandlerMB : MonoBehaviour
    {
        public abstract IIAPHandler Handler { get; }
    }
}
