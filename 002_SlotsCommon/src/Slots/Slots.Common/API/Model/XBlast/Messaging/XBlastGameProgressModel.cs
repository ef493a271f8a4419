/*
 * Newtonsoft JSON shape for an XBlast progress message, mapping snake_case keys such as package_id
 * to properties, while user_state stays a raw string.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.XBlast.Messaging
{
    public class XBlastGameProgressModel
    {
        [JsonProperty("package_id")]
        public string PackageId { get; set; }

        [JsonProperty("user_state")]
        public string UserState { get; set; }

        [JsonProperty("goal")]
        public UserGoal Goal { get; set; }

        [JsonProperty("lane_id")]
        public string LaneId { get; set; }
    }
}
