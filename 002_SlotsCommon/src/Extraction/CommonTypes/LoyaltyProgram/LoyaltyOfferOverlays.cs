/*
 * Loyalty offer overlay keys, all prefixed with Label except ExternalPrice. They cover generic,
 * ribbon, sold out and timer labels, and max purchase labels with and without a timer.
 */
namespace Slots.Common.LoyaltyProgram {
    public static class LoyaltyOfferOverlays {
        public const string Generic = "LabelGeneric";
        public const string Ribbon = "LabelRibbon";
        public const string SoldOut = "LabelSoldOut";
        public const string MaxPurchaseTimer = "LabelMaxPurchaseTimer";
        public const string MaxPurchase = "LabelMaxPurchase";
        public const string Timer = "LabelTimer";
        public const string ExternalPrice = "ExternalPrice";
    }
}
