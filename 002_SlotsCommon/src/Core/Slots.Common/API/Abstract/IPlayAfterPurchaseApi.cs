using System;
using System.Threading.Tasks;
using Slots.Common.API.Model.PlayAfterPurchase;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Abstract
{
    public interface IPlayAfterPurchaseApi
    {
        /// <summary>
        /// Gets recently purchased benefit from S2S
        /// </summary>
        Task<PlayAfterPurchaseResponse> GetRecentlyPurchasedBenefit(SkuId skuId, Double percent);
    }
}
