/*
 * Generic amount payload; SkuAmount is an alias that reads and writes Amount.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class AmountSkuData : IAmountSkuData
    {
        public long Amount { get; set; }
        public long SkuAmount { get => Amount; set => Amount = value; }
    }
}
