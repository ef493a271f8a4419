/*
 * Two flags for offer extras: rus and boost.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class OfferAdditionalDataDto
    {
        public bool rus { get; set; }
        public bool boost { get; set; }
    }
}
