/*
 * Supplies the synchronization event names as a list of strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.Sticky
{
    public interface ISlot290IconSynchronizationConfig
    {
        List<string> SynchronizationEvents { get; }
    }
}
