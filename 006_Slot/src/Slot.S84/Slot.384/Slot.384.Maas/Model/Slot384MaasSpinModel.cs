/*
 * Holds the Slot384 spin response. It carries reels, win lines, win amount, balance, bet and
 * free-spin state, and exposes them through several shared response interfaces.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot384.Model
{
    public class Slot384MaasSpinModel : IBaseMaasResponse, IUserBalanceResponse, IExtraWinResponse,
        IViewReelsResponse, IWinLinesResponse, IWinAmountResponse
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
        /// <summary>
        /// The free-spins indicator shows this value and subtracts its update value from it.
        /// </summary>
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        /// <summary>
        /// The indicator and the selector popup read this. If the field is absent, the int default
        /// 0 is used as a real mode, because the indicator only treats -1 as missing.
        /// </summary>
        public int FreeSpinMode { get; set; }

        public Slot384MilestoneModel Milestones { get; set; }
        public Slot384PickBonusData PickBonusData { get; set; }
    }
}
