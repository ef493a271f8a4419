using Slots.Common.API.Model.Reward;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.API.Model.SpotTheDiff
{
    /// <summary>
    /// Represents the response structure containing information about the Spot the Diff game.
    /// </summary>
    public class SpotTheDiffFeatureInfoResponse
    {
        /// <summary>
        /// The config id of Spot the Diff game.
        /// </summary>
        public string ConfigId { get; set; }

        /// <summary>
        /// The end timestamp of Spot the Diff game.
        /// </summary>
        public long EndTs { get; set; }

        /// <summary>
        /// Tiles balance of Spot the Diff game.
        /// </summary>
        public int TilesBalance { get; set; }

        /// <summary>
        /// Tiles progress percentage of Spot the Diff game.
        /// </summary>
        public double TileProgressPercentage { get; set; }

        /// <summary>
        /// Spill over percentage for Spot the Diff game.
        /// </summary>
        public double SpillOverPercentage { get; set; }

        /// <summary>
        /// Tile achieved from payment for Spot the Diff game.
        /// </summary>
        public bool TileAchievedFromPayment { get; set; }

        /// <summary>
        /// Represents the stages info for the STD game.
        /// </summary>
        public IEnumerable<SpotTheDiffStageInfoResponse> Stages { get; set; }
    }
}
