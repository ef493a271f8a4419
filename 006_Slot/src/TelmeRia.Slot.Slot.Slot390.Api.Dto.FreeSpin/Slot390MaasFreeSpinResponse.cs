/*
 * Response of the freeSpin route, holding the game field, balance, win data, free-spin counters,
 * next route, mystery icon and SKU reward data. Its free-spin-won and accumulated-win fields reuse
 * VellaTix DTO types.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin
{
    public class Slot390MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public WinInfo WinInfo { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public SlotMysteryIconReplacementDto MysteryIcon { get; set; }
        /// <summary>
        /// Both SKU reward fields also appear on the mini-game and re-spin responses, which
        /// implement IFreeSpinsSkuDataResponse as well.
        /// </summary>
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
