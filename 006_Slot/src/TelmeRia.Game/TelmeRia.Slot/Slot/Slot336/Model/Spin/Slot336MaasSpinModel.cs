/*
 * Data model of one spin response, covering reels, wins, balance, free spin counts, respin state,
 * jackpots and progress updates. It implements several response interfaces, so shared slot
 * components can each read the parts they need from the same object.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot336.Model.Spin
{
    public class Slot336MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public MaasProgressUpdateModel ProgressUpdate { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        /// <summary>
        /// Slot336EndFreeSpinsPopupDataProvider reads TotalFreeSpinCount together with
        /// FreeSpinAccumulatedWin to fill the end-of-free-spins popup.
        /// </summary>
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public int ReSpinModeId { get; set; }
        /// <summary>
        /// These respin fields share their types with Slot336MaasStartGameModel, which carries the
        /// same sticky icon, counter and scatter data.
        /// </summary>
        public Slot336NewStickyIconsModel NewStickyIcons { get; set; }
        public Slot336ReSpinCountersModel ReSpinCounters { get; set; }
        public Slot336ReSpinScattersUpdateModel ReSpinScattersUpdateModel { get; set; }
        /// <summary>
        /// Both a single SocialJackpot and a SocialJackpots list are carried, each with its own
        /// type.
        /// </summary>
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public List<Slot336JackpotData> Jackpots { get; set; }
        public Slot336FreeSpinAccumulationsInfo Accumulations { get; set; }
        public int MysteryFakeReelsIconIdReplacement { get; set; }
        public bool IsReSpinFromFreeSpin { get; set; }
        public List<Slot400SocialJackpotInfo> SocialJackpots { get; set; }
    }
}
