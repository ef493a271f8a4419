/*
 * Reads one bottle's progression update from the JSON keys delta, total, checkPointsDelta and
 * checkPointsTotal; no property has a default, so absent keys leave 0 or null.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349BottleUpdateProgressionData
    {
        [JsonProperty(PropertyName = "delta")]        
        public float Delta { get; set; }
        
        [JsonProperty(PropertyName = "total")]        
        public float Total { get; set; }
        
        [JsonProperty(PropertyName = "checkPointsDelta")]        
        public float[] CheckPointsDelta { get; set; }

        [JsonProperty(PropertyName = "checkPointsTotal")]        
        public float[] CheckPointsTotal { get; set; }
    }
}
