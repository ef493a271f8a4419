/*
 * Offer purchase request with source, message and offer ids, plus device and client details.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class PurchaseOfferRequest : AuthenticatedApiWithUnderlineRequest
    {
        public int transaction_source_type_id;
        public int in_app_message_id;
        public string udid;
        public long offer_id;
        public int tz;
        public string os;
        public string device;
        public string ver;
        /// <summary>
        /// A long here, while CreateTransactionRequest holds its funnel id as a string.
        /// </summary>
        public long tranFunnellId;
    }
}
