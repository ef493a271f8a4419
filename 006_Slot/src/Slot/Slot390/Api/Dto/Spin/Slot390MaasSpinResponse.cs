/*
 * Carries the server's reply to a regular spin: win info and combinations, the new game field, the
 * player's balance, progression and milestone updates, the next route, and the state of the
 * respin, jackpot, multiplier and top-wheel features. Slot390MaasApi.SpinAsync requests it, and
 * Slot390Service.SpinAsync returns it unchanged.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin
{
    public class Slot390MaasSpinResponse 
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        /// <summary>
        /// The balance arrives here as UserBalance, while the start-game reply carries the same
        /// MaasUserStatus type under the name UserStatus.
        /// </summary>
        public MaasUserStatus UserBalance { get; set; }
        public Combinations Combinations { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public WinTypeModel WinType { get; set; }
        public ProgressionByBet ProgressionsByBet { get; set; }
        public NextRouteModel Route { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// Keyed by a string; each value holds one bowl's milestone id, delta, total, color and
        /// reached flag.
        /// </summary>
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public SlotMysteryIconReplacementDto MysteryIcon { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Slot390JackpotCounters JackpotCounters { get; set; }
        public Slot390GreenMultipliersDto GreenMultipliers { get; set; }
        public Slot390RowMultipliersDto RowMultipliers { get; set; }
        public Slot390WheelPrizesDto WheelPrizes { get; set; }
        public Slot390WheelPrizeWonDto WheelPrizeWon { get; set; }
    }
}
