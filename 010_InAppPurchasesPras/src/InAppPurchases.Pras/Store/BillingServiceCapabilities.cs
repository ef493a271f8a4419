using System;

namespace InAppPurchases.Pras
{
    //
    // Summary:
    //     Represents a list of supported in-app billing service capabilities.
    [Flags]public enum BillingServiceCapabilities
    {
        //
        // Summary:
        //     No capabilities.
        None = 0,
        //
        // Summary:
        //     Able to perform in-app purchases.
        InApps = 1,
        //
        // Summary:
        //     Able to perform in-app subscriptions.
        Subscriptions = 2,
    }
}
