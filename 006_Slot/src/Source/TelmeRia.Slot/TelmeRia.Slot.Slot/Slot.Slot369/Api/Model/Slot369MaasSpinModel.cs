/*
 * Spin model shared by the spin, freeSpin and reSpin routes, implementing the shared interfaces
 * for route, reels, win lines, win amount, extra win and balance. Slot369MaasSpinRouteProvider
 * fills it from a spin response. Slot369MaasSpinResponseProvider then turns it into a
 * SpinResponse.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;

namespace TelmeRia.Slot.Slot.Slot369.Api.Model
{
    public class Slot369MaasSpinModel : IBaseMaasResponse,
        IExtraWinResponse,
        IRouteResponse,
        IViewReelsResponse,
        IWinAmountResponse,
        IWinLinesResponse,
        IUserBalanceResponse
    {
#nullable disable
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// Current and total default to 0 when the response has no free-spin block; the response
        /// provider compares them to decide IsBegin.
        /// </summary>
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        /// <summary>
        /// Free spins awarded by this spin; any value above 0 marks the converted result as a
        /// scatter hit.
        /// </summary>
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public Slot369FrameDto Frames { get; set; }
        public Slot369FreeSpinsModeIdDto FreeSpinMode { get; set; }
        public Slot369SocialJackpotWinDto SocialJackpot { get; set; }
#nullable restore
    }
}
