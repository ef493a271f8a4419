/*
 * Holds the purchase's transaction id as a long.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class PurchaseOfferResponse
    {
        public long tran_id;
    }
}
