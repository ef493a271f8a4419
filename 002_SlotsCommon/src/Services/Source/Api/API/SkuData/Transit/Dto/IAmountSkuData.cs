
/*
 * Sku data that carries a settable amount as a long.
 */
namespace Slots.Common.API.Model.SkuData
{
    public interface IAmountSkuData
    {
        long SkuAmount { get; set; }
    }
}
