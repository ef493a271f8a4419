/*
 * A spin response model. Because it implements the route, reels, win, balance and base response
 * interfaces, shared handlers can read it through any of them. The price provider reads its
 * PrizeMultiplier.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.Model
{
    public class VellaTixSpinModel :
        IExtraWinResponse,
        IRouteResponse,
        IViewReelsResponse,
        IWinAmountResponse,
        IWinLinesResponse,
        IUserBalanceResponse,
        IBaseMaasResponse
    {
        public string NextRoute { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public MaasProgressUpdateModel ProgressUpdate { get; set; }
        /// <summary>
        /// This can be null. When the price provider handles a spin response with no multiplier, it
        /// uses 1 instead.
        /// </summary>
        public int? PrizeMultiplier { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// Progress through the free spins: the current count against the total count.
        /// </summary>
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public bool WasSpinedOnMaxBet { get; set; }
        public IList<long> EligibilityBets { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public int? FreeSpinMultiplier { get; set; }
    }
}
