/*
 * Free-spin SKU response with settable next and finished rewards, both SkuRewardData written with
 * full namespace.
 */
namespace TelmeRia.Shared.Maas.Features.FsSku
{
    public interface IFreeSpinsSkuDataResponse
    {
        TelmeRia.Shared.Maas.Features.SkuReward.SkuRewardData NextSkuReward { get; set; }
        TelmeRia.Shared.Maas.Features.SkuReward.SkuRewardData FinishedSkuReward { get; set; }
    }
}
