/*
 * JSON reply carrying a single integer read from the "AvailableViewsCount" key.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingTransactionResponse
    {
        [JsonProperty("AvailableViewsCount")]
        public int AvailableViewsCount { get; set; }
    }
}
