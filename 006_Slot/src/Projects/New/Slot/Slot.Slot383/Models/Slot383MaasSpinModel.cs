/*
 * Holds one spin response: view reels, win lines and amounts, free-spin counts, scatter
 * replacements, an optional wheel and the repeated prize. CurrentFreeSpinCount feeds the
 * free-spins counter, and a non-null Wheel counts as a bonus for the good-fortune animation.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;

namespace TelmeRia.Slot.Slot.Slot383.Model
{
    /// <summary>
    /// Model for spin responses
    /// </summary>
    public class Slot383MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        /// <summary>
        /// Unlike the other members, this is a public field rather than a property.
        /// </summary>
        public List<Slot383MysteryReplacementModel> MysteryIconReplacements;
        public long BalanceInCoins { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public double AverageBet { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public Slot383ScattersModel ScattersIcons { get; set; }
        public Bonus383WheelModel Wheel { get; set; }
        public long AccumulatedCoinsRepeatPrize { get; set; }
    }
}
