/*
 * Landing icon ids grouped by LandingIconType; Slot409MainConfig.Load overwrites the initial empty
 * dictionary.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409LandingIconsConfig : ILandingIconsConfig
{
    public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();
}
