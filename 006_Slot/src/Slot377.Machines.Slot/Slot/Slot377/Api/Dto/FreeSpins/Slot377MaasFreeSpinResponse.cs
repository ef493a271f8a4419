/*
 * Response to a free spin, carrying the new field, balance, win data, free-spin counters, feature
 * states and SKU reward data. It implements the shared free-spin and SKU response interfaces, so
 * code typed against those interfaces can read it.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins
{
    public class Slot377MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        /// <summary>
        /// MysteryIcon, Progressions and PickBonusGame match the fields of the regular spin
        /// response, so both responses carry the same feature data.
        /// </summary>
        public Slot377MysteryIconDto MysteryIcon { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot377PickBonusGameDto PickBonusGame { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
