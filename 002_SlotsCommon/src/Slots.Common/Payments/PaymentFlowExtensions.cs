/*
 * Converts payment-flow bundle details into the API bundle model, keyed by SKU, copying each field
 * across unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Payments
{
    public static class PaymentFlowExtensions
    {
        public static Dictionary<PaymentsV2.SkuId, API.Model.Payments.BundleDetails> ToRewardsBundles(this IEnumerable<Psf.PaymentFlow.Models.BundleDetails> bundlesDetails)
        {
            // The key is matched by enum name: each source SkuId is turned into text and parsed as
            // a PaymentsV2.SkuId, so a name missing there makes Enum.Parse throw, and two bundles
            // with the same SKU make ToDictionary throw.
            return bundlesDetails.ToDictionary(k => (PaymentsV2.SkuId)System.Enum.Parse(typeof(PaymentsV2.SkuId), k.SkuId.ToString()),
                v => new API.Model.Payments.BundleDetails
                {
                    Quantity = v.Quantity,
                    Rewarded = v.Rewarded,
                    AdditionalData = v.AdditionalData,
                    PaymentMultiplier = v.PaymentMultiplier,
                    SaleDiscount = v.SaleDiscount,
                    QuantityWithoutDiscount = v.QuantityWithoutDiscount,
                });
        }
    }
}
