/*
 * Default landing icon ids by type, scatter 1 and 39 and wild 2, matching the scatter, retrigger
 * and wild ids in the slot config; Load may replace them.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340LandingIconsConfig : ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>
        {
            { LandingIconType.Scatter, new List<int> { 1, 39 } },
            { LandingIconType.Wild, new List<int> { 2 } }
        };
    }
}
