/*
 * Same as PersonalOffersV3PurchaseRequest, with a transaction source type id added.
 */
namespace Slots.Common.API.Model.PersonalOffers2
{
    public class PersonalOffersV3PurchaseRequestWithTransactionSource
    {
        public string offerId;
        public long attributeId;
        public long transactionSourceTypeId;
        public int? chosenPaymentMethodId;
    }
}
