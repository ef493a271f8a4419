/*
 * Landing icon id lists keyed by landing icon type; the default is empty, and Slot326Config.Load
 * replaces it with its LandingConfig section.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326LandingConfig : ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();
    }
}
