/*
 * Data model of a spin response for this slot. It implements the shared response interfaces so
 * generic code can read the route, game field, view reels, win lines, win amount, extra win type
 * and balance from one object. It also carries free-spin counters and milestone progress. It has
 * re-spin state in two forms: a flat ReSpinCount/ReSpinTotalAmount pair plus RespinMode, and
 * per-tag counters in ReSpinsCountersModel. It also holds mystery icon replacements, chest rewards
 * and a social jackpot payload typed with another slot's DTO.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.Model.Counter;
using TelmeRia.Slot.Slot.Slot409.Model.Progression;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot409.Model
{
    public class Slot409MaasSpinModel : IBaseMaasResponse, 
        IExtraWinResponse, 
        IRouteResponse, 
        IViewReelsResponse, 
        IWinAmountResponse, 
        IWinLinesResponse,
        IUserBalanceResponse, 
        ISlot409MaasReSpinsCounterModel
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        /// <summary>
        /// CollectedWinSum and AverageBet are doubles, while the other money amounts here are
        /// longs.
        /// </summary>
        public double CollectedWinSum { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        /// <summary>
        /// Only current progress arrives with each spin; the thresholds come in the start-game
        /// model's MilestonesConfigurationModel.
        /// </summary>
        public Slot409MilestoneModel MilestonesModel { get; set; }
        /// <summary>
        /// Per-tag re-spin counters, kept alongside the flat ReSpinCount and ReSpinTotalAmount
        /// below.
        /// </summary>
        public Slot409ReSpinsCountersModel ReSpinsCountersModel { get; set; }
        public int ReSpinCount { get; set; }
        public int ReSpinTotalAmount { get; set; }
        public int RespinMode { get; set; }
        public SlotMysteryIconReplacementsModel MysteryIconReplacements { get; set; }
        public Slot409ChestRewardsModel ChestRewards { get; set; }
        public Slot367SocialJackpots SocialJackpot { get; set; }
    }
}
