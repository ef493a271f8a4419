/*
 * Sets the engine size count of the switcher configuration to nine by default, and it stays
 * settable.
 */
using TelmeRia.Slot.Slot.Slot286.Switcher;

namespace TelmeRia.Slot.Slot.Slot363.Switcher
{
    public class Slot363SwitcherConfig : Slot286SwitcherConfig
    {
        public override int EngineSizesCount { get; set; } = 9;
    }
}
