using System.Threading.Tasks;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.API.Model.PersonalOffers2;

namespace Slots.Common.API.Abstract
{
    public interface IPersonalOffers2Api
    {
        /// <summary>
        /// Gets current active offer
        /// </summary>
        Task<PersonalOfferResponse<object>> GetActiveOfferAsync();

        /// <summary>
        /// Trigger offer with predefined trigger parameter
        /// </summary>
        Task<PersonalOfferResponse<object>> TriggerOfferAsync(TriggerType triggerType, string triggerParam);

        /// <summary>
        /// Commits purchase
        /// </summary>
        Task<object> PurchaseOffer(long attributeId);

        /// <summary>
        /// Close currently active offer in room
        /// </summary>
        Task<object> CancelTakeOrLeave();
    }
}
