using System.Collections.Generic;

namespace BundleFramework.IAP
{
    /// <summary>The in-app purchase items that the game offers.</summary>
    public class IAPBundle
    {
        public List<IAPItem> items = new List<IAPItem>();

        public IAPItem GetItem(Enums.InAppPurchasesID id)
        {
            return items.Find(item => item.id == id);
        }
    }
}
