/*
 * Three payment page shapes that pair page-level data with option lists of the matching kind:
 * typed, untyped and batch.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Payments
{
    /// <summary>
    /// The typed page is the only shape with a dialog configuration, the full LocalizedImagesUrls
    /// set and StatusChangeTs.
    /// </summary>
    public class PaymentPage<T>
    {
        public int PageId { get; set; }
        public DialogConfiguration DialogConfiguration { get; set; }
        public LocalizedImagesUrls LocalizedImagesUrls { get; set; }
        public long StatusChangeTs { get; set; }
        public string Status { get; set; }
        public double TierMultiplier { get; set; }
        public PaymentAdditionalData PaymentAdditionalData { get; set; }
        public List<Option<T>> Options { get; set; }
    }

    /// <summary>
    /// The untyped page holds its extra data in AdditionalData, not PaymentAdditionalData, and its
    /// images in the two-URL PaymentPageLocalizedImagesModel.
    /// </summary>
    public class PaymentPage
    {
        public int PageId { get; set; }
        public string Status { get; set; }
        public PaymentAdditionalData AdditionalData { get; set; }
        public List<Option> Options { get; set; }
        public PaymentPageLocalizedImagesModel LocalizedImagesUrls { get; set; }
        public double TierMultiplier { get; set; }
    }

    /// <summary>
    /// The batch page has no Status field, and its options are BatchOption entries.
    /// </summary>
    public class BatchPaymentPage
    {
        public int PageId { get; set; }
        public PaymentAdditionalData AdditionalData { get; set; }
        public List<BatchOption> Options { get; set; }
        public PaymentPageLocalizedImagesModel LocalizedImagesUrls { get; set; }
        public double TierMultiplier { get; set; }
    }
}
