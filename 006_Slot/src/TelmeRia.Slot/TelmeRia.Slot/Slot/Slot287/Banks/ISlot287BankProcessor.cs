/*
 * Builds one interval action for bank icons. The already-sticked list is passed by ref, so the
 * implementation can replace the caller's list reference.
 */
using TelmeRia.Slot.Slot.Slot242.Sticky;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot287.Banks
{
    internal interface ISlot287BankProcessor
    {
        AbstractIntervalAction GetBankIconAnimation(
            ref List<Slot242StickedIcon> alreadyStickedIcons,
            List<Slot242StickedIcon> icons);
    }
}
