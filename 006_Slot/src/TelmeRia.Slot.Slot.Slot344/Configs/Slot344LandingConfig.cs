using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot344.Configs
{
    /// <summary>
    /// The icons that play a landing animation when they stop, by landing type (Slot344Config's "landing").
    /// </summary>
    public class Slot344LandingConfig : ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } =
            new Dictionary<LandingIconType, IList<int>>();
    }
}
