/*
 * Carries one spin's result as flat settable properties: reels, win lines, win amounts, free spin,
 * respin, bonus and scatter state, feature lists and rewards. Reference-type members stay null and
 * value members stay at zero or false until set, and nothing here checks or links them, so readers
 * must test for null and read related fields together.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Model.Machine
{
    public class SpinResult
    {
        public int freeSpinModeId { get; set; }
        public List<int> restoredIconsIndexes { get; set; }
        public List<ProgressiveState> progressiveStates { get; set; }
        public bool scatter { get; set; }
        public List<CollapsedIcon> previousCollapsedIcons { get; set; }
        public string scatterType { get; set; }
        public int totalFreeSpins { get; set; }
        public int bonusChoosenRoom { get; set; }
        public int freeSpins { get; set; }
        public List<WinLineResult> winLines { get; set; }
        public int linesCount { get; set; }
        public bool randomFreeSpins { get; set; }
        public bool bonus { get; set; }
        public bool randomWilds { get; set; }
        /// <summary>
        /// freeSpinsAmount is a double, while freeSpins and totalFreeSpins are integers.
        /// </summary>
        public double freeSpinsAmount { get; set; }
        public int minigameId { get; set; }
        public double minigamePoolSize { get; set; }
        public int increasingFreeSpinMultiplier { get; set; }
        public long randomEventMultiplier { get; set; }
        public int surpriseType { get; set; }
        public GameFeature bet { get; set; }
        public double averageBet { get; set; }
        public List<FeatureMessage> features { get; set; }
        public GameFeature betMultiplier { get; set; }
        /// <summary>
        /// extraIconsStatus has the same nested integer list shape as viewReels.
        /// </summary>
        public List<List<int>> extraIconsStatus { get; set; }
        public List<List<int>> viewReels { get; set; }
        public long lastBetValue { get; set; }
        /// <summary>
        /// winAmount and lastBetValue are long, so amounts past int range, such as 3,000,000,000,
        /// fit.
        /// </summary>
        public long winAmount { get; set; }

        public long collapsingWinAmount { get; set; }
        public long initialFsWinAmount { get; set; }
        public int newFreeSpinsCount { get; set; }
        public double freeSpinsMultiplier { get; set; }
        /// <summary>
        /// lastScatterChoose is untyped and must be cast by the reader.
        /// </summary>
        public object lastScatterChoose { get; set; }
        public BonusLobbyInfo bonusLobbyInfo { get; set; }
        public WildIconInfo wildIconInfo { get; set; }
        public int regularSpinsMultiplier { get; set; }
        public bool collapsing { get; set; }
        public int reSpinCount { get; set; }
        public int totalReSpins { get; set; }
        public int reSpinModeId { get; set; }
        public long reSpinAccumulatedWinAmount { get; set; }
        public List<SuperStack> superStacks { get; set; }
        public bool proceedEvaluation { get; set; }
        public List<int> activeGameZones { get; set; }
        public long freeSpinsMinimalWin { get; set; }
        public List<int> brokenTilesPosition { get; set; }
        public bool tutorialActive { get; set; }
        public int gameStage { get; set; }
        public List<BaseGameSkuRewardData> baseGameRewards { get; set; }
        /// <summary>
        /// PowerSpin is the only PascalCase property here; StartGameResponse names its counterpart
        /// powerSpin.
        /// </summary>
        public PowerPlayModel PowerSpin { get; set; }
    }
}
