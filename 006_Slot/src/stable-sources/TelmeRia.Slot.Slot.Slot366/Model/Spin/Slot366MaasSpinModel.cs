/*
 * Mutable response shape for a spin, carrying reels, wins, balance, free-spin counters, respin
 * state, scatter models and jackpots. Through the shared response interfaces it implements, common
 * slot handling can read the route, view reels, win amount, win lines, balance, extra-win type and
 * buy-bonus flag without knowing this type.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Model.Spin
{
    public class Slot366MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse, IBuyBonusTriggeredModel
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// Free-spin state comes as separate current, total and new counts, plus a flag and the
        /// accumulated win, rather than as one nested object.
        /// </summary>
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        /// <summary>
        /// Respin state is spread over ReSpin, the green collect model and the blue split model.
        /// Sticky icons and jackpot entries reuse the Slot336 types.
        /// </summary>
        public Slot366MaasReSpins ReSpin { get; set; }
        public Slot336NewStickyIconsModel NewStickyIcons { get; set; }
        public MaasProgressUpdateModel ProgressUpdate { get; set; }
        public MaasProgressStateModel ProgressState { get; set; }
        public Slot366CollectScatModel GreenReSpins { get; set; }
        public Slot366SplitScatModel BlueReSpins { get; set; }
        public Slot366SocialJackpotData SocialJackpotInfo { get; set; }
        public List<Slot336JackpotData> Jackpots { get; set; }
        public bool IsBuyBonusTriggered { get; set; }
    }
}
