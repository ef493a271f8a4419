/*
 * Maps a JSON reply with the current boost type id, a current capacity and a list of per-asset
 * entries, each with an asset id, boost type id, capacity, multiplier and a TimeUnits string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.BoostMode
{
    public class EnergyBoostResponse
    {
        [JsonProperty("CurrentBoostTypeId")]
        public int CurrentBoostTypeId { get; set; }

        [JsonProperty("CurrentCapacity")]
        public long CurrentCapacity { get; set; }

        [JsonProperty("UserMultipliers")]
        public List<EnergyBoostMultiplierResponse> UserMultipliers { get; set; }
    }

    public class EnergyBoostMultiplierResponse
    {
        [JsonProperty("AssetId")]
        public int AssetId { get; set; }

        [JsonProperty("BoostTypeId")]
        public int BoostTypeId { get; set; }

        /// <summary>
        /// This is an int, while the top-level CurrentCapacity is a long.
        /// </summary>
        [JsonProperty("Capacity")]
        public int Capacity { get; set; }

        [JsonProperty("Multiplier")]
        public int Multiplier { get; set; }

        [JsonProperty("TimeUnits")]
        public string TimeUnits { get; set; }
    }
}
