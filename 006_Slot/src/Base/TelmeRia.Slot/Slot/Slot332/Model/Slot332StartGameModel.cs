/*
 * Start-game response for this slot, implementing the route, balance and view-reels response
 * interfaces. Besides the balance, bet list, last bet and average bet, it carries the free-spin
 * state to resume: current and total free-spin amounts, mode id, wild count and accumulated win.
 * The free-spin recovery component passes the accumulated win to the footer's total-win animation.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Slot.Slot.Slot332.Model
{
    public class Slot332StartGameModel : IRouteResponse,
        IUserBalanceResponse,
        IViewReelsResponse
    {
        public string NextRoute { get; set; }
        public MaasProgressByBetModel ProgressByBetModel { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public MaasProgressStateModel ProgressInitialState { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public int CurrentFreeSpinAmount { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public int FreeSpinModeId { get; set; }
        public int TotalWildCount { get; set; }
        public long AccumulatedWin { get; set; }
        public TypedBetDto TypedBet { get; set; }
    }
}
