/*
 * Holds one spin response for this machine: reels, win lines and amounts, balance, free spin
 * counters, milestone progress and jackpot data, exposed through the shared response interfaces it
 * implements.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Mystery;

namespace TelmeRia.Slot.Slot.Slot408.Model
{
    public class Slot408MaasSpinModel : 
        IBaseMaasResponse,
        IExtraWinResponse,
        IRouteResponse,
        IViewReelsResponse,
        IWinAmountResponse,
        IWinLinesResponse,
        IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        /// <summary>
        /// The outer list is indexed by reel, and the landing component reads entries 0 and 4.
        /// </summary>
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
        public long FreeSpinAccumulatedWin { get; set;}
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        /// <summary>
        /// When this is null, the popup controller treats the social jackpot win as 0.
        /// </summary>
        public Slot408SocialJackpot SocialJackpot { get; set; }
        /// <summary>
        /// The popup controller reads only the first entry, and only for non-social jackpots.
        /// </summary>
        public List<Slot336JackpotData> Jackpots { get; set; }
        public Slot408MysteryIconDto MysteryIcon { get; set; }
    }
}
