/*
 * Mutable response shape for entering the game. It carries the route, balance, bet lists and typed
 * bet data, reels, paytable, free-spin and respin state, scatter models, jackpots, progress and
 * buy-bonus data. Through its interfaces, shared startup handling can read values such as the
 * route, balance, view reels, communal jackpot bonus, first-open flag and typed bet.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Shared.Slot.FirstOpen.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot366.Model.StartGame
{
    public class Slot366MaasStartGameModel : IRouteResponse, IUserBalanceResponse, IViewReelsResponse, ICommunalJackpotBonusProvider, IStartGameRoutResponse, IFirstOpenFeatureModel, IBuyBonusStartGameModel, ITypedBetModel
    {
        public string NextRoute { get; set; }

        public long BalanceInCoins { get; set; }

        public double AverageBet { get; set; }

        public bool IsAnyFreeSpins { get; set; }
        
        /// <summary>
        /// Bets, EligibleBets, DynamicMaxBet, BetModel and TypedBet each describe bet options on
        /// their own; none of them is derived from another here.
        /// </summary>
        public IList<long> Bets { get; set; }

        public DynamicMaxBetModel DynamicMaxBet { get; set; }

        public TypedBetModel BetModel { get; set; }
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot366MaasReSpins ReSpin { get; set; }
        public Slot366SocialJackpotData SocialJackpotInfo { get; set; }
        /// <summary>
        /// The spin model holds a list of jackpot entries, but here jackpots use the
        /// Slot336MaasJackpots type. The respin and scatter fields use the same Slot366 types as
        /// the spin model.
        /// </summary>
        public Slot336MaasJackpots Jackpots { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public Slot366CollectScatModel GreenReSpins { get; set; }
        public Slot366SplitScatModel BlueReSpins { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public bool IsFirstOpen { get; set; }
        public BuyBonusStartGameModel BuyBonusModel { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
