/*
 * Purchase request with offer id, attribute id and optional payment method.
 */
namespace Slots.Common.API.Model.PersonalOffers2
{
    public class PersonalOffersV3PurchaseRequest
    {
        public string offerId;
        public long attributeId;
        public int? chosenPaymentMethodId;
    }
}
