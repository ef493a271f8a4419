/*
 * Spin response model for this slot's MAAS API. It combines the base response fields (route, game
 * field, reels, win lines, win, balance, bet) with free-spin counters, a progress update,
 * pick-bonus state and a social jackpot. Slot377MaasModule registers a single writable provider
 * for it.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;

namespace TelmeRia.Slot.Slot.Slot377.Model
{
    public class Slot377MaasSpinModel : IBaseMaasResponse, IExtraWinResponse
    {
        /// <summary>
        /// Public field, not a property; each entry is a from/to icon pair of type
        /// Slot377MysteryReplacementModel.
        /// </summary>
        public List<Slot377MysteryReplacementModel> MysteryIconReplacements;
        
        public string NextRoute { get; set; }
        public Shared.Maas.Api.Dto.GameField GameField { get; set; }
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

        /// <summary>
        /// Stored next to PickBonusGame, whose own PicksLeft also carries a count.
        /// </summary>
        public int BonusGamePicksLeft { get; set; }
        public Slot377PickBonusModel PickBonusGame { get; set; }
        public Slot377SocialJackpot SocialJackpot { get; set; }
    }
}
