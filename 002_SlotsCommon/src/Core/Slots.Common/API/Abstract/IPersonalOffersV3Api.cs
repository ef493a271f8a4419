using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.API.Model.PersonalOffers2;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;

namespace Slots.Common.API.Abstract
{
    public interface IPersonalOffersV3Api
    {
        /// <summary>
        /// Trigger offer with predefined trigger parameter
        /// </summary>
        Task<IList<MultipleOffersOffer>> TriggerOfferAsync(TriggerType triggerType,
                                                           string triggerParam);

        /// <summary>
        /// Trigger offer with Custom query parameter instad of a single predefined parameter
        /// </summary>
        Task<IList<MultipleOffersOffer>> TriggerOfferWithCustomParamsAsync(
            TriggerType triggerType, Dictionary<string, string> queryParams);

        /// <summary>
        /// Gets current active offer
        /// </summary>
        Task<IList<MultipleOffersOffer>> GetActiveOfferAsync();

        /// <summary>
        /// Commits purchase
        /// </summary>
        Task<long> PurchaseOfferAsync(long attributeId, string offerId,
                                      TransactionSource transactionSource,
                                      BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);

        /// <summary>
        /// Close currently active offer in room
        /// </summary>
        Task CancelOfferAsync(string offerId);

        Task ViewOfferAsync(string offerId);
    }
}
