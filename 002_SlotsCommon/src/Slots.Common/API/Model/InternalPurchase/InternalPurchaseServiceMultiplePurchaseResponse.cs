/*
 * Response listing balance updates, each pairing a currency id with a long balance.
 */
namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseServiceMultiplePurchaseResponse
    {
        public BalanceInfo[] BalanceUpdates { get; set; }
    }

    public class BalanceInfo
    {
        public long CurrencyId { get; set; }
        public long Balance { get; set; }
    }
}
