/*
 * Holds start game state in model form, exposing route, balance and view reels through shared
 * interfaces. It implements ICommunalJackpotBonusProvider and carries CommunalJackpotsBonusModel.
 * Bet lists, last bet, typed bet, paytable, free spin totals and respin state sit beside them.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot354.Model.StartGame
{
    public class Slot354MaasStartGameModel : IRouteResponse, IUserBalanceResponse,
        IViewReelsResponse, ICommunalJackpotBonusProvider
    {
        public string NextRoute { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        /// <summary>
        /// Null by default, so any reader must handle a missing dynamic max bet.
        /// </summary>
        public DynamicMaxBetModel DynamicMaxBet { get; set; } = null;
        public long LastBet { get; set; }
        /// <summary>
        /// Held apart from Bets, though both are lists of longs.
        /// </summary>
        public IList<long> EligibleBets { get; set; }

        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public int ReSpinModeId { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Slot354ReSpins ReSpins { get; set; }
        /// <summary>
        /// Model types here, while Slot354MaasStartGameResponse carries sticky icons and wheel
        /// prizes as DTOs.
        /// </summary>
        public Slot354NewStickyIconsModel NewStickyIcons { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        public Slot354ScatWheelPrizesModel ScatWheelPrizes { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model.CommunalJackpotsBonusModel
            CommunalJackpotsBonusModel { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
