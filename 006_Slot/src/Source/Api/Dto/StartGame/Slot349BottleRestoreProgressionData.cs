/*
 * Restores one bottle at game start from the JSON keys target, current, checkPoints and
 * userCheckPoints. Slot349ScatsRestoreData holds one per colour, and missing keys leave 0 or null.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame
{
    public class Slot349BottleRestoreProgressionData
    {
        [JsonProperty(PropertyName = "target")]        
        public float Target { get; set; }
        
        [JsonProperty(PropertyName = "current")]        
        public float Current { get; set; }
        
        [JsonProperty(PropertyName = "checkPoints")]        
        public float[] CheckPoints { get; set; }
        
        [JsonProperty(PropertyName = "userCheckPoints")]        
        public float[] UserCheckPoints { get; set; }
    }
}
