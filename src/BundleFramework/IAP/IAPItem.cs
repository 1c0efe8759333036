/*
 * Pairs an InAppPurchasesID with its itemCode; IAPBundle finds items by id.
 */
namespace BundleFramework.IAP
{
    public class IAPItem
    {
        public Enums.InAppPurchasesID id;
        public string itemCode;
    }
}
