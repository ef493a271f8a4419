/*
 * Has the same CanShow and placements shape as RewardedVideoInfoResponse, plus NextAvailableMs,
 * which stays null when the reply omits it or sends null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingInfoResponse
    {
        [JsonProperty("CanShow")]
        public bool CanShow { get; set; }

        [JsonProperty("placements")]
        public IEnumerable<String> Placements { get; set; }

        [JsonProperty("NextAvailableMs")]
        public long? NextAvailableMs { get; set; }
    }
}
