/*
 * Carries the result of one spin as a data object. It implements the shared response interfaces,
 * so generic components can read the route, view reels, win lines, win amount, extra-win type and
 * balance without knowing this slot. The remaining properties hold the slot's own free-spin,
 * shape, watermark, super-free-spin and social-jackpot state. Slot379MaasModule registers it with
 * a single shared response provider, so a writer and every reader see the same current instance.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        /// <summary>
        /// The visible symbol grid; the watermarks collector and worker search it for watermark
        /// icons.
        /// </summary>
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public Slot379FreeSpinBetDto Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; } 
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public int MysteryFakeReelsIconIdReplacement { get; set; }
        public bool ShapeGuaranteed { get; set; }
        public List<ShapePositions> ShapesPositions { get; set; }
        public ExtraSpinsOnPositions ExtraSpinsOnPosition { get; set; }
        /// <summary>
        /// Read by the watermarks worker before the flight, and its WatermarksSum is handed to the
        /// album button.
        /// </summary>
        public Slot379WatermarksModel Watermarks { get; set; }
        public Slot379SuperFreeSpinsInfo SuperFreeSpinsInfo { get; set; }
        public List<Slot379ShapeReward> ShapesRewards { get; set; }
        public Slot379SocialJackpotDto SocialJackpot { get; set; }
    }
}
