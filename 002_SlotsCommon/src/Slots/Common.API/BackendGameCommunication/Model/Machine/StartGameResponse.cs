/*
 * Describes the state returned when a game starts: the last SpinResult, reels, game features,
 * paytable, bonus flags, user status and level, rewards and bet data.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.SkuData;
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.API.Model.Machine
{
    public class StartGameResponse
    {
        public SpinResult lastSpinResult { get; set; }
        public List<List<int>> reelsToSpin { get; set; }
        public List<GameFeature> gameFeatures { get; set; }
        public int linesCount { get; set; }
        public List<PaytableItem> payTable { get; set; }
        public bool bonusGameCompleted { get; set; }
        public bool needToRestoreReplayBonus { get; set; }
        public int bonusLevel { get; set; }
        public UserStatus userStatus { get; set; }
        public UserLevel userLevel { get; set; }
        public bool proceedEvaluation { get; set; }
        /// <summary>
        /// The fully qualified name refers to the same BaseGameSkuRewardData type that the using
        /// directive imports.
        /// </summary>
        public List<Slots.Common.API.Model.SkuData.BaseGameSkuRewardData> baseGameRewards { get; set; }
        public PowerPlayModel powerSpin { get; set; }
        public long typedBetValue { get; set; }
        /// <summary>
        /// betIndexRanges maps integer keys to long values.
        /// </summary>
        public Dictionary<int, long> betIndexRanges { get; set; }
    }
}
