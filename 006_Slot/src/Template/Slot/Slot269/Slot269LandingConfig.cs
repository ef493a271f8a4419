/*
 * Maps each landing icon type to its list of icon ids, read from the JSON property LandingIcons.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269LandingConfig : ILandingIconsConfig
    {
        [JsonProperty("LandingIcons")]
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; }
    }
}
