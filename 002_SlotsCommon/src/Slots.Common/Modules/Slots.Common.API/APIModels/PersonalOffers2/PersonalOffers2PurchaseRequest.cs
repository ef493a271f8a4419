/*
 * Purchase request carrying only an attribute id.
 */
namespace Slots.Common.API.Model.PersonalOffers2
{
    public class PersonalOffers2PurchaseRequest
    {
        public long attributeId;
    }
}
