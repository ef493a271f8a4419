/*
 * Start-game model built by Slot369StartGameRouteProvider, implementing the route, balance, reels
 * and communal jackpot bonus interfaces. It carries the bet list and limits, reels, accumulated
 * win, free spins, jackpots and stored frames. Scatter, IsAnyFreeSpins and FreeSpinMode are set by
 * the provider only when the game resumes on the reSpin route.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot369.Api.Model
{
    public class Slot369MaasStartGameModel : IRouteResponse,
        IUserBalanceResponse,
        IViewReelsResponse,
        ICommunalJackpotBonusProvider
    {
#nullable disable
        public string NextRoute { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        /// <summary>
        /// Bet values parsed from the response bet keys; left null when the response has no Bets.
        /// </summary>
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot369MaasJackpots Jackpots { get; set; }
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public Slot369FrameDto Frames { get; set; }
        public Slot369FreeSpinsModeIdDto FreeSpinMode { get; set; }
        /// <summary>
        /// Stored frame values copied from the response StoredFrames.
        /// </summary>
        public Slot369FramesRecoveryDto FramesRecovery { get; set; }
        /// <summary>
        /// Set to true by the provider only when resuming on reSpin.
        /// </summary>
        public bool Scatter { get; set; }
        public TypedBetDto TypedBet { get; set; }
#nullable restore
    }
}
