/*
 * The start-game model that the route provider fills. The price provider also reads it, through
 * PreviousResponse.
 */
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Jackpot;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.Model
{
    public class ZentebexStartGameModel :
        IRouteResponse,
        IUserBalanceResponse,
        IViewReelsResponse
    {
        public string NextRoute { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        /// <summary>
        /// The provider derives this and sets it after PreviousResponse: it is true only when the
        /// previous total free spin count is above zero.
        /// </summary>
        public bool IsAnyFreeSpins { get; set; }
        public bool WasSpinedOnMaxBet { get; set; }
        public ZentebexPreviousResponseModel PreviousResponse { get; set; }
        public IList<long> Bets { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        /// <summary>
        /// This is null unless the source reports a higher max bet.
        /// </summary>
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public IList<JackpotItemMaasDto> Jackpots { get; set; }
    }
}
