/*
 * Message for a balance change, carrying the currency, the change amount, the resulting balance
 * and an event type string.
 */
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.API.Model.InternalPurchase
{
    public class BalanceUpdateMessage
    {
        public VirtualCurrencyType CurrencyId { get; set; }
        public double Delta { get; set; }
        public double NewBalance { get; set; }
        public string EventType { get; set; }
    }
}
