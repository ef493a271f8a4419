/*
 * Data model for the start-game response. It carries balance, the bet list and eligible bets, the
 * last bet, dynamic max bet and typed bet, the initial view reels, the pay table, jackpots,
 * free-spin state, chest progression and communal jackpot bonus data. In the module, its single
 * provider instance also answers requests for IStartGameRoutResponse and
 * ICommunalJackpotBonusProvider.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model.Bet;

namespace TelmeRia.Slot.Slot.Slot361.Model
{
    public class Slot361MaasStartGameModel : 
        IRouteResponse, 
        IUserBalanceResponse, 
        IViewReelsResponse,
        ICommunalJackpotBonusProvider, 
        IStartGameRoutResponse
    {
        public string NextRoute { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        /// <summary>
        /// Bets and EligibleBets are separate lists; this class enforces no relation between them
        /// or with LastBet.
        /// </summary>
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public Slot361MaasJackpots Jackpots { get; set; }
        /// <summary>
        /// Kept next to the FreeSpins DTO, and nothing here keeps the two consistent.
        /// </summary>
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot361ChestProgressionDto Progression { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
