/*
 * Spin response for this slot, made of plain settable properties. It implements the shared
 * response interfaces so that generic code can read the route, reels, win lines, win amount,
 * extra-win type and balance without knowing this type. It also carries free-spin counters, the
 * mode id, wild counts, the accumulated free-spin win and rising-wild data. The end-of-free-spins
 * popup and the free-spin start code read these through IResponseProvider.Current.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot332.Model.RisingWild;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Slot.Slot.Slot332.Model
{
    public class Slot332MaasSpinModel : IBaseMaasResponse,
        IExtraWinResponse,
        IRouteResponse,
        IViewReelsResponse,
        IWinAmountResponse,
        IWinLinesResponse,
        IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public MaasProgressByBetModel ProgressByBetModel { get; set; }
        public MaasProgressUpdateModel Progress { get; set; }
        public MaasProgressStateModel ProgressionsInitialState { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public int FreeSpinModeId { get; set; }
        public int TotalWildCount { get; set; }
        /// <summary>
        /// Nullable, so an absent multiplier stays null rather than reading as zero.
        /// </summary>
        public int? FreeSpinMultiplier { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        /// <summary>
        /// Stays null unless assigned; only its own Models list has a default.
        /// </summary>
        public Slot332RisingWildsModel RisingWildModel { get; set; }
        public int RisingWildCount { get; set; }
    }
}
