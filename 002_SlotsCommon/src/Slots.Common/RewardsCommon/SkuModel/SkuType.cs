/*
 * Three kinds of SKU: Duration, Amount and Instance, numbered 0 to 2.
 */
namespace Slots.Common.RewardsCommon.SkuModel
{
    public enum SkuType
    {
        Duration,
        Amount,
        Instance
    }
}
