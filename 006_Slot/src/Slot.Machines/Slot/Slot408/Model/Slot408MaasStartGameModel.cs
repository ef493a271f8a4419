/*
 * Holds the start-game response for this machine: balance, bet options, reels, paytable, free spin
 * state, milestones and jackpot data.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot408.Model
{
    /// <summary>
    /// The module registers one shared provider of this model under its own type and under the
    /// start-game route and communal jackpot bonus interfaces, so all of them see the same written
    /// instance.
    /// </summary>
    public class Slot408MaasStartGameModel : 
        IUserBalanceResponse,
        IViewReelsResponse,
        ICommunalJackpotBonusProvider,
        IStartGameRoutResponse,
        IRouteResponse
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
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        /// <summary>
        /// Start-game jackpots use a different type from the spin model's jackpot list.
        /// </summary>
        public Slot336MaasJackpots Jackpots { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
    }
}
