/*
 * Client-side model that both the spin and freeSpin routes adapt into, implementing the balance,
 * base response, extra win, route, view reels, win amount and win lines interfaces. Server data is
 * flattened into plain fields: reels as nested int lists, coin amounts as long, free-spin counts,
 * accumulated free-spin win, wheel progression, minigame start and social jackpot. Because one
 * type serves both routes, free-spin fields can be present on a regular spin result.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot370.Api.Models.Spin
{
    public class Slot370MaasSpinModel : IUserBalanceResponse, IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse
    {
        public string NextRoute { get; set; }
        public GameField GameField { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        /// <summary>
        /// Bet is a long here while AverageBet stays a double, matching the spin response's
        /// AverageBet type but not its double Bet.
        /// </summary>
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public Slot370WheelProgression Progressions { get; set; }
        public Slot370MiniGame StartMiniGame { get; set; }
        public bool IsBonusWheel { get; set; }
        public Slot361SocialJackpotDto SocialJackpot { get; set; }
    }
}
