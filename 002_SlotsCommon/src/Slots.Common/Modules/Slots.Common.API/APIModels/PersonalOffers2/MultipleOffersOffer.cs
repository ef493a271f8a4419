/*
 * Offer entry with asset, priority, type, page, template, trigger and timing fields, plus view
 * count.
 */
namespace Slots.Common.API.Model.PersonalOffers2
{
    public class MultipleOffersOffer
    {
        public long AssetId { get; set; }
        public string OfferId { get; set; }
        public long OfferPriority { get; set; }
        public int OfferTypeId { get; set; }
        public int PaymentPageId { get; set; }
        public bool TakeOrLeave { get; set; }
        public long TemplateId { get; set; }
        public long TimeToFinishInSec { get; set; }
        public long TriggerId { get; set; }
        /// <summary>
        /// Nullable, so an offer can lack an active option; unlike most fields here, it does not
        /// fall back to 0.
        /// </summary>
        public long? ActiveOptionId { get; set; }
        public int ViewCount { get; set; }

    }
}
