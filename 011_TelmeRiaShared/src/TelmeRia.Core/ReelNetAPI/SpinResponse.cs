/*
 * Holds one spin's data with public setters, so a converter or deserializer can fill it field by
 * field. Most collections and nested models start empty rather than null, so readers can iterate
 * them at once. BetMultiplier, PowerSpin, ActiveGameZones, BrokenTilesPosition, WildPositions,
 * PreviousCollapsedIcons, ProgressiveStates, AsyncFlows and RateStatusEnum start null and need a
 * check before use.
 */
using System.Collections;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// The result of one spin as the slot reads it: the reels to stop on, the wins, free spins, re-spins and features.
    /// </summary>
    public class SpinResponse
    {
        /// <summary>
        /// One inner list per reel, the shape BaseWildEnumerator.GetIconIndex takes: it indexes the
        /// outer list by reel and searches the inner list for the wild id.
        /// </summary>
        public List<List<int>> ViewReels { get; set; } = new List<List<int>>();
        public List<Line> WinLines { get; set; } = new List<Line>();
        public long WinAmount { get; set; }
        public long CollapsingWinAmount { get; set; }
        public long FreeSpinsMinimalWin { get; set; }
        /// <summary>
        /// Defaults to ExtraWinType.None (0), for which IsAnyExtraWin and IsMegaWin both return
        /// false.
        /// </summary>
        public ExtraWinType WinType { get; set; }
        /// <summary>
        /// Starts as an empty Bet, whose ToString gives "0" until Value is set.
        /// </summary>
        public Bet Bet { get; set; } = new Bet();
        public int LinesCount { get; set; }
        public long? BetMultiplier { get; set; }
        public double AverageBet { get; set; }
        public long LastBetValue { get; set; }

        public FreeSpin FreeSpins { get; set; } = new FreeSpin();
        public int CurrentFreeSpins { get; set; }
        public int TotalFreeSpins { get; set; }
        public int NewFreeSpinsCount { get; set; }
        public double FreeSpinsAmount { get; set; }
        public int freeSpinModeId { get; set; }
        public int miniGameId { get; set; }
        public int IncreasingFreeSpinMultiplier { get; set; }
        public double FreeSpinsMultiplier { get; set; }
        public long RandomEventMultiplier { get; set; }

        public int ReSpinCount { get; set; }
        public int TotalReSpins { get; set; }
        public int ReSpinModeId { get; set; }

        public bool IsScatter { get; set; }
        public string ScatterType { get; set; }
        public List<ScatterInfo> ScatterInfos { get; set; } = new List<ScatterInfo>();
        public int Choose { get; set; }
        public bool IsBonus { get; set; }
        public int BonusRoom { get; set; }
        public int BonusNumber { get; set; }
        public bool IsCollapsing { get; set; }
        public IList PreviousCollapsedIcons { get; set; }
        public bool IsTutorialActive { get; set; }
        public bool ProceedEvaluation { get; set; }
        public PowerPlayModel PowerSpin { get; set; }

        /// <summary>
        /// Left unset it is 0, which is GameStages.BASE_SPIN.
        /// </summary>
        public int GameStage { get; set; }
        public List<int> ActiveGameZones { get; set; }
        public List<int> StickyIndexes { get; set; } = new List<int>();
        public List<int> BrokenTilesPosition { get; set; }
        public List<SuperStack> SuperStacks { get; set; } = new List<SuperStack>();
        public UserInfoModel UserInfo { get; set; } = new UserInfoModel();
        public List<int> WildPositions { get; set; }
        public List<FeatureMessage> Features { get; set; } = new List<FeatureMessage>();
        public IList ProgressiveStates { get; set; }
        public AsyncFlowModel AsyncFlows { get; set; }
        public string NextRoute { get; set; }
        /// <summary>
        /// Null stays distinct from every set status, including 0.
        /// </summary>
        public int? RateStatusEnum { get; set; }
    }
}
