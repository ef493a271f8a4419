/*
 * Describes a challenge by string id, start and finish level, and the seconds left.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.LevelRush
{
    public class LevelRushChallengeInfoResponse
    {
        public string Id { get; set; }
        public int StartLevel { get; set; }
        public int FinishLevel { get; set; }
        public long TimeLeftSec { get; set; }
        /// <summary>
        /// LevelRewards holds items typed as object, so readers must cast each entry to its
        /// concrete type.
        /// </summary>
        public IEnumerable<object> LevelRewards { get; set; }
    }
}
#pragma warning restore 1591
