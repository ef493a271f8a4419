using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>
    /// The animation of one kind of pig icons of slot 242 stuck in the re-spins (bank, plus spin, copper, red),
    /// given the icons already stuck.
    /// </summary>
    internal interface ISlot242PigProcessor
    {
        AbstractIntervalAction GetPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons);
    }
}
