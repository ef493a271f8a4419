/*
 * Same shape as the free-spin SKU response but a separate interface, so implementing one does not
 * satisfy the other.
 */
namespace TelmeRia.Shared.Maas.Features.PowerPlaySku
{
    public interface IPowerPlaySkuDataResponse
    {
        TelmeRia.Shared.Maas.Features.SkuReward.SkuRewardData NextSkuReward { get; set; }
        TelmeRia.Shared.Maas.Features.SkuReward.SkuRewardData FinishedSkuReward { get; set; }
    }
}
