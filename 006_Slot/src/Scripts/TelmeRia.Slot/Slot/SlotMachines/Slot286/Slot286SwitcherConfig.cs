/*
 * Defaults are eight engine sizes, slot objects named slot_0 to slot_7, and low icons 4 through
 * 12.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.Switcher
{
    public class Slot286SwitcherConfig
    {
        public virtual int EngineSizesCount { get; set; } = 8;
        public string SlotObjectNamePattern { get; set; } = "slot_{0}";
        public IList<int> LowIcons { get; set; } = new List<int>{ 4, 5, 6, 7, 8, 9, 10, 11, 12 };
    }
}
