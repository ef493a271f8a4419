using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    /// <summary>
    /// The icons of one engine of a mode: the icons its reels start with before the first spin, and the icons that
    /// play their landing animation when they stop.
    /// </summary>
    internal class Slot280IconsConfiguration
    {
        public IList<int> FakeInitialIconsIds { get; set; } = new List<int>();
        public IList<int> LandedIconsIds { get; set; } = new List<int>();
    }
}
