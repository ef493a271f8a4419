/*
 * Data model of the start-game response for this slot. It implements the route, balance,
 * view-reels, communal jackpot bonus and re-spin counter interfaces so shared startup code can
 * read it. It carries the bet setup (bets, eligible bets, last bet, dynamic max bet, bet
 * multiplier), the pay table, the line count and free-spin state. It also carries milestone
 * configuration next to current milestone progress, chest rewards, and the same re-spin fields
 * that the spin model has.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.Model.Counter;
using TelmeRia.Slot.Slot.Slot409.Model.Progression;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot409.Model
{
    public class Slot409MaasStartGameModel : IRouteResponse, 
        IUserBalanceResponse, 
        IViewReelsResponse, 
        ICommunalJackpotBonusProvider, 
        ISlot409MaasReSpinsCounterModel
    {
        public string NextRoute { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public int LinesCount { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        /// <summary>
        /// Only this model carries the milestone thresholds; MilestonesModel below holds current
        /// progress, as it does in the spin model.
        /// </summary>
        public Slot409MilestonesConfigurationModel MilestonesConfigurationModel { get; set; }
        public Slot409MilestoneModel MilestonesModel { get; set; }
        public int BetMultiplier { get; set; }
        /// <summary>
        /// ReSpinCount, ReSpinTotalAmount, RespinMode and ReSpinsCountersModel mirror the spin
        /// model's fields of the same names.
        /// </summary>
        public int ReSpinCount { get; set; }
        public int ReSpinTotalAmount { get; set; }
        public Slot409ChestRewardsModel ChestRewards { get; set; }
        public double CollectedWinSum { get; set; }
        public int RespinMode { get; set; }
        public Slot409ReSpinsCountersModel ReSpinsCountersModel { get; set; }
    }
}
