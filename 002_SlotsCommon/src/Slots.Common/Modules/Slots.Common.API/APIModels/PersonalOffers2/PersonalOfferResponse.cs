/*
 * Personal offer that embeds a typed payment page instead of referencing one by page id.
 */
using Slots.Common.API.Model.Payments;

namespace Slots.Common.API.Model.PersonalOffers2
{
    public class PersonalOfferResponse<T>
    {
        public string OfferId { get; set; }
        public long TemplateId { get; set; }
        public long OfferPriority { get; set; }
        /// <summary>
        /// Carries the whole PaymentPage&lt;T&gt;, so this type has no PaymentPageId or AssetId,
        /// which MultipleOffersOffer does hold.
        /// </summary>
        public PaymentPage<T> PaymentPage { get; set; }
        public bool TakeOrLeave { get; set; }
        public long TimeToFinishInSec { get; set; }
        public int OfferTypeId { get; set; }
        public long? ActiveOptionId { get; set; }
        public long TriggerId { get; set; }
        public int ViewCount { get; set; }

    }
}
