/*
 * JSON reply carrying a single integer read from the "AvailableViewsCount" key.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Advertising.Bonus
{
    public class RewardedVideoTransactionResponse
    {
        [JsonProperty("AvailableViewsCount")]
        public int AvailableViewsCount { get; set; }
    }
}
