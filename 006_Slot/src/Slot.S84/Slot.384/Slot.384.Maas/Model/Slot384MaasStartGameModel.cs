/*
 * Holds the Slot384 start-game response: balance, bets, view reels, free-spin and jackpot data,
 * and restore data for milestones and the pick bonus. The indicator uses it as the fallback data
 * source while no spin response is current.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using Slots.Common.API.Model.Jackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot384.Model
{
    /// <summary>
    /// Serves as the value behind the interface-typed providers registered for this model in
    /// Slot384MaasModule.
    /// </summary>
    public class Slot384MaasStartGameModel : IUserBalanceResponse, IViewReelsResponse,
        ICommunalJackpotBonusProvider, IStartGameRoutResponse
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        /// <summary>
        /// Used as the mode fallback. The count of the first inner list becomes the indicator's
        /// mode.
        /// </summary>
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        /// <summary>
        /// When no spin response is current, this fills in the indicator total and the value used
        /// to compute the spin index.
        /// </summary>
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        /// <summary>
        /// The indicator does not read this property. On restore, it derives the mode from
        /// ViewReels.
        /// </summary>
        public int FreeSpineMode { get; set; }
        public Slot384RestoreMilestoneModel Milestones { get; set; }
        public Slot384PickBonusData PickBonusData { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public JackpotInfoMaasDto Jackpots { get; set; }
        public long WinAmount { get; set; }
        public TelmeRia.Core.ReelNetAPI.ExtraWinType WinType { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
