using System;

public static class Enums
{
    public enum InAppPurchasesID { RemoveAds, CoinPack }

    /// <summary>The member of that name; throws ArgumentException for any other string.</summary>
    public static InAppPurchasesID InAppPurchasesIDEnumFromString(string name)
    {
        if (!Enum.IsDefined(typeof(InAppPurchasesID), name)) {
            throw new ArgumentException("Unknown InAppPurchasesID: " + name);
        }
        return (InAppPurchasesID)Enum.Parse(typeof(InAppPurchasesID), name);
    }
}
