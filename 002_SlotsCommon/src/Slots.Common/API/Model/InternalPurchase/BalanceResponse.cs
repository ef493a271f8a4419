/*
 * Pairs one virtual currency identifier with its balance as a double.
 */
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.API.Model.InternalPurchase
{
    public class BalanceResponse
    {
        public VirtualCurrencyType CurrencyId { get; set; }
        public double Balance { get; set; }
    }
}
