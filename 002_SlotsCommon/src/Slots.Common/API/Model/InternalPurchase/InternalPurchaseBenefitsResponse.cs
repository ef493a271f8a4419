/*
 * Purchase benefits result with a currency id and long balance, plus per-SKU reward results that
 * each hold an untyped result object and a status string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseBenefitsResponse
    {
        public long CurrencyId { get; set; }
        public long Balance { get; set; }
        public List<InternalPurchaseRewardResult> RewardResults { get; set; }

        /// <summary>
        /// A freshly constructed instance starts with an empty RewardResults list rather than null,
        /// so callers can add to it or iterate it straight away.
        /// </summary>
        public InternalPurchaseBenefitsResponse()
        {
            RewardResults = new List<InternalPurchaseRewardResult>();
        }

        public class InternalPurchaseRewardResult
        {
            public int skuId { get; set; }
            public object result { get; set; }
            public string status { get; set; }
        }
    }
}
