/*
 * Per-item bundle figures: quantities with and without discount, a payment multiplier, sale
 * discount, a reward flag and reward result.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Payments
{
    public class BundleDetails
    {
        public object AdditionalData { get; set; }
        public long Quantity { get; set; }
        public long QuantityWithoutDiscount { get; set; }
        public double PaymentMultiplier { get; set; }
        public long SaleDiscount { get; set; }
        public bool Rewarded { get; set; }
        public object RewardResult { get; set; }

        /// <summary>
        /// The verbatim string spans two source lines, so the output contains a line break and
        /// indentation before AdditionalData; SaleDiscount and RewardResult are not printed, and a
        /// null AdditionalData serializes as "null".
        /// </summary>
        public override string ToString()
        {
            return $@"Quantity: {Quantity}, QuantityWithoutDiscount: {QuantityWithoutDiscount}, PaymentMultiplier: {PaymentMultiplier}, Rewarded: {Rewarded},
                AdditionalData: {JsonConvert.SerializeObject(AdditionalData)}";
        }
    }
}
