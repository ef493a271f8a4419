/*
 * Copies the route and both SKU reward fields from a minigame response into an object exposing the
 * free-spins SKU data interface. Route has no setter, so it is fixed after construction, while
 * both reward properties stay settable.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin
{
    public class Slot370FreeSpinSkuDto : IFreeSpinsSkuDataResponse
    {
        public Slot370FreeSpinSkuDto(Slot370MaasMinigameResponse response)
        {
            NextSkuReward = response.NextSkuReward;
            FinishedSkuReward = response.FinishedSkuReward;
            Route = response.Route;
        }
        
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
        public NextRouteModel Route { get; }
    }
}
