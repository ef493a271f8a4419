using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot288.Config.Reel;

namespace TelmeRia.Slot.Slot.Slot290.Config.Regular
{
    /// <summary>
    /// The regular game of slot 290: its engine, its regular icons and landing icons, and the reel stop delay.
    /// </summary>
    public class Slot290RegularConfig : ILandingIconsConfig, ISlot288ReelConfig
    {
        public int DefaultReelEngine { get; set; }

        public IList<int> RegularIconIds { get; set; } = new List<int>();

        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();

        public int ReelStopDelay { get; set; } = 200;
    }
}
