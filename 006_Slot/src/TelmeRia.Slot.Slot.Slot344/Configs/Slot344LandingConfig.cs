using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot344.Configs
{
    /// <summary>
    /// The icons that play a landing animation when they stop, by landing type (Slot344Config's "landing"); the win
    /// sounds of Slot344IconWinSoundsProvider go by the types Icon1, Icon16, Icon78 and Icon2 (by default the icons
    /// their names give).
    /// </summary>
    public class Slot344LandingConfig : ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } =
            new Dictionary<LandingIconType, IList<int>>
            {
                { LandingIconType.Icon1, new List<int> { 1 } },
                { LandingIconType.Icon16, new List<int> { 16 } },
                { LandingIconType.Icon78, new List<int> { 7, 8 } },
                { LandingIconType.Icon2, new List<int> { 2 } },
            };
    }
}
