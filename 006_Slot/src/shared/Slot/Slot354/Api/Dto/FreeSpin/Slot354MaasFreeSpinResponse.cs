/*
 * Shapes the free spin reply: field, balance, win info and type, free spin state and win, route,
 * combinations, accumulated win and scatter accumulations. It adds the respin counters, locked
 * zones and string-typed wheel prizes, and implements the free spin info and SKU data interfaces
 * while carrying the next and finished SKU rewards.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins
{
    public class Slot354MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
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
        /// Accumulation type reused from Slot349's free spin DTOs.
        /// </summary>
        public Slot349ScatsAccumulations Accumulations { get; set; }
        /// <summary>
        /// Holds the scatter flag from Slot354FreeSpinUpgrade.
        /// </summary>
        public Slot354FreeSpinUpgrade FreeSpinsUpgrade { get; set; }
        public Slot354ReSpins ReSpins { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        public Slot354ScatWheelPrizesDto ScatWheelPrizes { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
