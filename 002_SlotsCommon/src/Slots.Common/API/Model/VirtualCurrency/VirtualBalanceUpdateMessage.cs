/*
 * Balance change event with the old and new amounts, a long timestamp and an event type string for
 * one currency.
 */
namespace Slots.Common.API.Model.VirtualCurrency
{
    public class VirtualBalanceUpdateMessage
    {
        public VirtualCurrencyType CurrencyId { get; set; }
        public double OldBalance { get; set; }
        public double NewBalance { get; set; }
        public long Timestamp { get; set; }
        public string EventType { get; set; }
    }
}
