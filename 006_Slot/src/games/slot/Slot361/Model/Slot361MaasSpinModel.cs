/*
 * Data model for one spin response. It implements the shared response interfaces, so generic spin
 * handling can read the route, view reels, win lines, win amount, extra-win type and balance. The
 * other properties carry bet, free-spin counters and accumulated win, plus Slot361 feature data:
 * mystery fake reels, chest progression, coin toss and nudge anticipation. The module holds it in
 * one writable response provider, which is also read as IBaseMaasResponse.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot361.Model
{
    public class Slot361MaasSpinModel :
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
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }

        public ExtraWinType WinType { get; set; }

        public long BalanceInCoins { get; set; }

        public long Bet { get; set; }

        public int CurrentFreeSpinCount { get; set; }

        public int TotalFreeSpinCount { get; set; }

        /// <summary>
        /// Stored independently of the counters below; nothing here derives it from them.
        /// </summary>
        public bool IsAnyFreeSpins { get; set; }

        public int NewFreeSpinCount { get; set; }

        public double AverageBet { get; set; }

        public long FreeSpinAccumulatedWin { get; set; }
        
        /// <summary>
        /// Game-specific feature payloads, read as set with no defaults or checks in this class.
        /// </summary>
        public Slot361MysteryFakeReelsReplacementDto MysteryFakeReels { get; set; }
        public Slot361ChestSpinProgressionDto Progressions { get; set; }
        public Slot361CoinTossDto CoinToss { get; set; }
        public Slot361NudgeAnticipationDto Anticipation { get; set; }
        /// <summary>
        /// The social jackpot win is kept in its own property, apart from WinAmount.
        /// </summary>
        public long SocialJpWinAmount { get; set; }
    }
}
