/*
 * Multiplier breakdown: a base amount, an overall multiplier, and detail factors for discount,
 * page base, level range and tier.
 */
namespace Slots.Common.API.Model.Payments
{
    public class MultipliersMetaData
    {
        public double BaseAmount { get; set; }
        public double Multiplier { get; set; }
        public MultiplierDetails MultiplierDetails { get; set; }
    }

    /// <summary>
    /// Holds the individual factors; the type has no link between them and the Multiplier field
    /// above.
    /// </summary>
    public class MultiplierDetails
    {
        public double DiscountPercentage { get; set; }
        public double PaymentPageCoinsBaseMultiplier { get; set; }
        public double LevelRangeMultiplier { get; set; }
        public double TierMultiplier { get; set; }
    }
}
