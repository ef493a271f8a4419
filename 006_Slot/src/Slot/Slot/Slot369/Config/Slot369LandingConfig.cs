using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369LandingConfig
    {
        /// <summary>
        /// Icons that play their landing animation and are drawn above the others when they land (the scatters).
        /// </summary>
        public List<int> LandedIcons { get; set; } = new List<int> { 1, 14 };
    }
}
