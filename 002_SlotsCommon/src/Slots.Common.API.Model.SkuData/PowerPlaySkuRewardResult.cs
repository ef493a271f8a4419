namespace Slots.Common.API.Model.SkuData
{
    /// <summary>
    /// The reward result of a power play sku (the third type of its grouped sku mapping).
    /// </summary>
    public class PowerPlaySkuRewardResult
    {
    }
}
