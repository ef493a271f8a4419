/*
 * Shape of the minigame response: wheel prize, wild replacements, resulting field and wins,
 * balance, free spins, jackpots, social jackpot and SKU rewards. It implements the free-spins SKU
 * data interface, and Slot370FreeSpinSkuDto copies its route and reward fields. This file has no
 * nullable context, so no property is marked optional. The social jackpot reuses the Slot361 DTO.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370MaasMinigameResponse : IFreeSpinsSkuDataResponse
    {
        public NextRouteModel Route { get; set; }
        public Slot370WheelPrize WheelPrize { get; set; }
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public Slot370WildsReplacement WildsReplacement { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public Slot370JackpotRewardData Jackpots { get; set; }
        public Slot361SocialJackpotDto SocialJackpot { get; set; }
        public Shared.Maas.Features.SkuReward.SkuRewardData NextSkuReward { get; set; }
        public Shared.Maas.Features.SkuReward.SkuRewardData FinishedSkuReward { get; set; }
    }
}
