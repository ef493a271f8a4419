/*
 * Data model of the start game response: balance, bets and bet limits, the last reels, free spin
 * state, jackpots, respin state and the pay table. It implements the start-game route interface
 * and the communal jackpot bonus provider interface.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot336.Model.StartGame
{
    public class Slot336MaasStartGameModel : IStartGameRoutResponse, ICommunalJackpotBonusProvider
    {
        public string NextRoute { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        /// <summary>
        /// Free spin state arrives here as one FreeSpinsDto, while the spin model carries separate
        /// free spin count fields.
        /// </summary>
        public FreeSpinsDto FreeSpins { get; set; }
        public long AccumulatedWin { get; set; }
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        /// <summary>
        /// Jackpots uses Slot336MaasJackpots here, unlike the list of Slot336JackpotData in the
        /// spin model.
        /// </summary>
        public Slot336MaasJackpots Jackpots { get; set; }
        public int ReSpinModeId { get; set; }
        /// <summary>
        /// The respin counters, scatter updates and new sticky icons share their types with the
        /// spin model.
        /// </summary>
        public Slot336ReSpinCountersModel ReSpinCounters { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public Slot336ReSpinScattersUpdateModel ReSpinScattersUpdateModel { get; set; }
        public Slot336FreeSpinAccumulationsInfo Accumulations { get; set; }
        public Slot336NewStickyIconsModel NewStickyIcons { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public TypedBetDto TypedBet { get; set; }
        public int MysteryFakeReelsIconIdReplacement { get; set ; }
        public bool IsReSpinFromFreeSpin { get; set; }
        public List<Slot400SocialJackpotInfo> SocialJackpots { get; set; }
    }
}
