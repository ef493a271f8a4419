/*
 * Default landing-icon table, with CommonLanding as its only animation type and eight ids listed
 * under it.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot311.Config.LandingIcons
{
    public class Slot311LandingIconsConfig : ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } =
            new Dictionary<LandingIconType, IList<int>>()
            {
                {LandingIconType.CommonLanding, new List<int>
                {
                    1, 14, 15, 16, 17, 18, 25, 26
                }}
            };
    }
}
