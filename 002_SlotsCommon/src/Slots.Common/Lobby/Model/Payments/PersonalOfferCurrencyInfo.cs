/*
 * Payment option adding a long quantity to the base fields.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class PersonalOfferCurrencyInfo : CurrencyInfoBase
    {
        public long Quantity { get; set; }
    }
}
