/*
 * Holds the amount for one virtual currency.
 */
namespace Slots.Common.API.Model.VirtualCurrency
{
    public class VirtualBalanceResponse
    {
        public VirtualCurrencyType CurrencyId { get; set; }
        public double Amount { get; set; }
    }
}
