/*
 * Pairs a virtual currency with a balance amount, both fixed when the instance is created.
 */
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.Payments.VirtualCurrency
{
    public class VirtualCurrencyBalanceInfo
    {
        public VirtualCurrencyType Currency { get; }

        public double Amount { get; }

        public VirtualCurrencyBalanceInfo(VirtualCurrencyType currency, double amount)
        {
            Currency = currency;
            Amount = amount;
        }
    }
}
