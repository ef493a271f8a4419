using System.Collections.Generic;
using InAppPurchases.IOS;

namespace InAppPurchases.IOS
{
    /// <summary>Why the store stopped a purchase (the App Store asks to accept new terms first).</summary>
    public enum PurchaseError
    {
        None,
        PurchaseTermsAndConditionsInterrupt
    }
}

namespace InAppPurchases
{
    public enum PurchaseStatus
    {
        None,
        Purchased,
        Successful = Purchased,
        Success = Purchased,
        Canceled,
        Cancel = Canceled
    }

    public enum PurchaseType
    {
        Multiple,
        Prepaid,
        ProductP2Free
    }

    public enum SkuType
    {
        None,
        Unknown = None,
        InApp,
        Inapp = InApp,
        Subs
    }

    /// <summary>A purchase as the store reports it.</summary>
    public abstract class Purchase
    {
        public string ProductName { get; set; }
        public PurchaseStatus Status { get; set; }
        public PurchaseError Error { get; set; }
        public string ErrorDescription { get; set; }

        public abstract PurchaseType PurchaseType { get; }
        public abstract bool IsValid { get; }

        /// <summary>Keys that tell this purchase from others of the store.</summary>
        public abstract string[] GetUniqueKeys();

        /// <summary>Values the server checks the purchase with.</summary>
        public abstract IDictionary<string, string> GetValues();

        public override string ToString() => $"{GetType().Name}[{ProductName}, {PurchaseType}, {Status}{(Error != PurchaseError.None ? ", " + Error : "")}]";
    }
}
