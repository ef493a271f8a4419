/*
 * Data for one spin response, implementing seven response interfaces so shared code can read its
 * route, reels, win lines, win amount, extra-win type and balance. Beside the free-spin counters,
 * it carries this slot's re-spin data: sticky icons, scatter values, boost icons, re-spin mode,
 * social jackpot and upgrade steps.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public MaasProgressUpdateModel ProgressUpdate { get; set; }
        public int ReSpinCount { get; set; }
        public long AccumulatedWin { get; set; }
        public long ReSpinWinSumAmount { get; set; }
        public Slot367NewStickyIconsModel NewStickyIcons { get; set; }
        public Slot367ScatValues ScatValues { get; set; }
        public List<Slot367BoostIconModel> BoostIconsModels { get; set; }
        public Slot367RespinMode RespinMode { get; set; }
        public Slot367SocialJackpot SocialJackpot { get; set; }
        /// <summary>
        /// Declared as a field, unlike the properties around it, so code that enumerates only
        /// properties will not see it.
        /// </summary>
        public List<Slot367StickyIconsUpgradeStepsModel> StickyIconsUpgradeSteps;
        /// <summary>
        /// Has the same type as ScatValues but is held separately for the boost scatter values.
        /// </summary>
        public Slot367ScatValues BoostScatInitalValues { get; set; }
    }
}
