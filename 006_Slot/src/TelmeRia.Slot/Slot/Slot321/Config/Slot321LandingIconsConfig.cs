/*
 * Maps landing icon types to icon ids; by default only Regular is used, with id 1, which the slot
 * config also lists as a scatter.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321LandingIconsConfig : ILandingIconsConfig
{
    public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } =
        new Dictionary<LandingIconType, IList<int>> { { LandingIconType.Regular, new List<int>() { 1 } }, };
}
