/*
 * Shape of the freeSpin route's server response, implementing both the free-spins SKU data and
 * free-spin info interfaces. It carries the field, balance, win data, free-spin counters, route,
 * combinations and win type. Under the nullable context, FreeSpinWon, AccumulatedWin, both SKU
 * rewards and StartMiniGame are declared nullable, so consumers should expect them absent. The won
 * and accumulated-win types are reused from the VellaTix DTOs.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin
{
    public class Slot370MaasFreeSpinResponse : IFreeSpinsSkuDataResponse, Shared.Maas.Api.Dto.FreeSpin.IFreeSpinInfoContainableResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon? FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin? AccumulatedWin { get; set; }
        public SkuRewardData? NextSkuReward { get; set; }
        public SkuRewardData? FinishedSkuReward { get; set; }
        public Slot370MiniGame? StartMiniGame { get; set; }
    }
}
