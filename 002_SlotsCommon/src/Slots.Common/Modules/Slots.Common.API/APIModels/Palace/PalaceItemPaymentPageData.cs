/*
 * Payment page data for a palace item, with cost and attribute id read from optional currency
 * info.
 */
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceItemPaymentPageData
    {
        public int PageId { get; set; }
        public int ItemId { get; set; }
        public long LeavesCount { get; set; }
        public int PaymentPageType { get; set; }
        public CurrencyInfoBase CurrencyInfo { get; set; }
        /// <summary>
        /// Computed on every read; when CurrencyInfo is null it falls back to 0, so a 0 cost can
        /// also mean no currency info.
        /// </summary>
        public double StarsCost => CurrencyInfo?.cost ?? 0;
        /// <summary>
        /// Same fallback to 0 as StarsCost, taken from pageAttributeId.
        /// </summary>
        public long PaymentPageAttributeId => CurrencyInfo?.pageAttributeId ?? 0;
    }
}
