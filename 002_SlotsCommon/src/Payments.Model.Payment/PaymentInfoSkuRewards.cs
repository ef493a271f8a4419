/*
 * Adds the SKU rewards of a payment to the base payment details, and derives success from the
 * payment status.
 */
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments.Assets;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.Payments.Model.Payment
{
    public class PaymentInfoSkuRewards : PaymentInfoBase
    {
        public SkuRewards SkuRewards { get; set; }

        /// <summary>
        /// Only these three statuses count as success. Every other status value gives false.
        /// </summary>
        public bool IsSuccessful =>
            Status == PaymentStatusV2.Completed ||
            Status == PaymentStatusV2.Confirmed ||
            Status == PaymentStatusV2.Purchased;
    }
}
