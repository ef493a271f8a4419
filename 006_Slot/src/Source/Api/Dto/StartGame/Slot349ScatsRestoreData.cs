/*
 * Pairs the red and green bottle restore records, read from the JSON keys red and green into
 * RedBowl and GreenBowl.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame
{
    public class Slot349ScatsRestoreData
    {
        [JsonProperty(PropertyName = "red")]
        public Slot349BottleRestoreProgressionData RedBowl { get; set; }
        
        [JsonProperty(PropertyName = "green")]
        public Slot349BottleRestoreProgressionData GreenBowl { get; set; }
    }
}
