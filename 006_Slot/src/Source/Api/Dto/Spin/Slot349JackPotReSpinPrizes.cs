/*
 * Reads the JSON "prizes" object into a dictionary from integer key to double prize.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349JackPotReSpinPrizes
    {
        [JsonProperty("prizes")]
        public Dictionary<int, double> Prizes { get; set; }
    }
}
