/*
 * Result of opening the vault: a page type, the multipliers, a cut-price flag, a payment page and
 * the nullable reset timers.
 */
using Slots.Common.API.Model.Payments;

namespace Slots.Common.API.Model.Vault2
{
    public class OpenResponse
    {
        public int PageTypeId { get; set; }

        public double KickstartMultiplier { get; set; }
        public double SuperSizedMultiplier { get; set; }
        public bool CutPriceAvailable { get; set; }
        public BatchPaymentPage PaymentPageDto { get; set; }
        public long? ResetSecondsLeft { get; set; }
        public long? DaysToResetIndicator { get; set; }
    }
}
