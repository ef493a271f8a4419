/*
 * Stage description with id, status, duration, entry cost, bundle, coins amount, penalty and a
 * sequence of level entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffStageInfoResponse
    {
        public int StageId { get; set; }

        /// <summary>
        /// StringEnumConverter makes Json.NET read and write Status as the enum member name instead
        /// of its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SpotTheDiffStageStatus Status { get; set; }

        public long Duration { get; set; }
        public int TilesEntryCost { get; set; }
        public long BundleId { get; set; }
        public long CoinsAmount { get; set; }
        public int Penalty { get; set; }
        public IEnumerable<SpotTheDiffLevelInfoResponse> Levels { get; set; }
    }
}
