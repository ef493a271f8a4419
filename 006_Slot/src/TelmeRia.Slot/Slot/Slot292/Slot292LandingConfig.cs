/*
 * Lists of substitute and scatter icon ids, read by Slot292Config.Load under LandingIconsConfig;
 * both are null until set.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292LandingConfig
    {
        public IList<int> SubstituteIcons { get; set; }
        public IList<int> ScatterIcons { get; set; }
    }
}
