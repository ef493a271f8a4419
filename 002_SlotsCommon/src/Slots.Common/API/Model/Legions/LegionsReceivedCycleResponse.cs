/*
 * Cycle info paired with the user's cycle status. StringEnumConverter makes the status enum
 * serialize by name rather than by number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Slots.Common.API.Model.Legions.Enums;

namespace Slots.Common.API.Model.Legions
{
    public class LegionsReceivedCycleResponse
    {
        public LegionsCycleResponse CycleInfo { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public LegionsUserCycleStatus UserStatus { get; set; }
    }
}
