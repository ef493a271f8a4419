/*
 * Holds a JSON reply with a CanShow flag and a list of strings read from the lowercase
 * "placements" key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Advertising.Bonus
{
    public class RewardedVideoInfoResponse
    {
        [JsonProperty("CanShow")]
        public bool CanShow { get; set; }

        [JsonProperty("placements")]
        public IEnumerable<String> Placements { get; set; }
    }
}
