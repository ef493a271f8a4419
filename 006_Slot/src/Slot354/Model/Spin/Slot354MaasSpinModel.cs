/*
 * Holds one spin outcome in model form and exposes route, view reels, win lines, win amount, extra
 * win type and balance through the shared MAAS response interfaces it implements. Free spin
 * counters, accumulated wins, respin state, wheel prizes and social jackpot data sit beside them.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Model.Spin
{
    public class Slot354MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse,
        IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        public string NextRoute { get; set; }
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
        /// <summary>
        /// Double here, while the spin response DTO carries AverageBet as a long.
        /// </summary>
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public long AccumulatedWin { get; set; }

        //Прогрессы
        public bool IsFreeSpinsScatterUpgrade { get; set; }

        //Респины
        public int ReSpinCount { get; set; }
        /// <summary>
        /// Model type here, while the start game and respin responses carry sticky icons as DTOs.
        /// </summary>
        public Slot354NewStickyIconsModel NewStickyIcons { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        /// <summary>
        /// Model form with enum prize types; Slot354ScatWheelPrizesDto is the string-typed
        /// counterpart in responses.
        /// </summary>
        public Slot354ScatWheelPrizesModel ScatWheelPrizes { get; set; }
        public Slot354EndRespinWheelWonPrize EndRespinWheelWonPrize { get; set; }

        //JACKPOTS
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public long ReSpinWinSumAmount { get; set; }
    }
}
