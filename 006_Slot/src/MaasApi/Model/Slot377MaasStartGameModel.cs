/*
 * Start-game response model for this slot. It holds the starting balance, bet lists, dynamic max
 * bet, last and typed bet, view reels, paytable, and free-spin and jackpot state. It also carries
 * progress state, the communal jackpot bonus and any pick-bonus game. Slot377MaasModule exposes it
 * through one shared provider for route, start-game and communal-jackpot readers.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot377.Model
{
    public class Slot377MaasStartGameModel : IRouteResponse, IUserBalanceResponse, IViewReelsResponse,
        ICommunalJackpotBonusProvider, IStartGameRoutResponse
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
        /// <summary>
        /// Jackpot data reuses the Slot336 DTO type.
        /// </summary>
        public Slot336MaasJackpots Jackpots { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        /// <summary>
        /// Same pick-bonus pair as the spin model, so both responses carry pick-bonus state in one
        /// shape.
        /// </summary>
        public int BonusGamePicksLeft { get; set; }
        public Slot377PickBonusModel PickBonusGame { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
