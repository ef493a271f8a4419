/*
 * Three shapes of a payment option, sharing id, type, currency, cost and reward fields and
 * differing in how the bundle is carried.
 */
using System.Collections.Generic;
using Slots.Common.Payments;

namespace Slots.Common.API.Model.Payments
{
    /// <summary>
    /// Typed variant: the bundle uses Bundle&lt;T&gt;, and it adds BasicCoins.
    /// </summary>
    public class Option<T>
    {
        public int OptionId { get; set; }
        public PaymentOptionType PaymentTypeId { get; set; }
        public int CurrencyId { get; set; }
        public long BasicCoins { get; set; }
        public double Cost { get; set; }
        public string MobileProductName { get; set; }
        public long SrPoints { get; set; }
        public double TotalRewards { get; set; }
        public bool DefaultOption { get; set; }
        public Bundle<T> Bundle { get; set; }
        /// <summary>
        /// A non-nullable double, so a missing old cost reads as 0 here, while the other two option
        /// classes use null.
        /// </summary>
        public double OldCost { get; set; }
        public int PageAttributeId { get; set; }
    }

    /// <summary>
    /// Untyped variant: the bundle is Bundle&lt;object&gt;, and OldCost is nullable with an
    /// explicit null default.
    /// </summary>
    public class Option
    {
        public int OptionId { get; set; }
        public PaymentOptionType PaymentTypeId { get; set; }
        public int CurrencyId { get; set; }
        public double Cost { get; set; }
        public double? OldCost { get; set; } = null;
        public string MobileProductName { get; set; }
        public long SrPoints { get; set; }
        public double TotalRewards { get; set; }
        public bool DefaultOption { get; set; }
        public Bundle<object> Bundle { get; set; }
        public int PageAttributeId { get; set; }
    }

    /// <summary>
    /// Batch variant: instead of a nested bundle it carries BundleId plus a flat list of latest
    /// item states.
    /// </summary>
    public class BatchOption
    {
        public int OptionId { get; set; }
        public PaymentOptionType PaymentTypeId { get; set; }
        public int CurrencyId { get; set; }
        public double Cost { get; set; }
        public double? OldCost { get; set; } = null;
        public string MobileProductName { get; set; }
        public long SrPoints { get; set; }
        public double TotalRewards { get; set; }
        public bool DefaultOption { get; set; }
        public int BundleId { get; set; }
        /// <summary>
        /// Despite its name, this property holds a list of BatchBundleItemState, not a Bundle.
        /// </summary>
        public IList<BatchBundleItemState> Bundle { get; set; }
        public int PageAttributeId { get; set; }
    }
}
