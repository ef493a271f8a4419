/*
 * Declares internal purchase calls: reading balances, buying one page attribute or several on a
 * page, and fetching the benefits tied to a purchase.
 */
using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.API.Abstract
{
    public interface IInternalPurchaseApi
    {
        /// <summary>
        /// The params array lets callers list any number of currency types directly in the call,
        /// including none at all.
        /// </summary>
        Task<BalancesResponse> GetBalancesAsync(params VirtualCurrencyType[] currencies);

        Task<InternalPurchaseServicePurchaseResponse> PurchaseAsync(long pageAttributeId);

        Task<InternalPurchaseBenefitsResponse> PurchaseBenefitsAsync(long pageAttributeId,
                                                                     long transactionSourceTypeId,
                                                                     long optionId);

        Task<InternalPurchaseServiceMultiplePurchaseResponse> MultiplePurchaseAsync(
            long[] pageAttributeIds, int pageId);
    }
}
