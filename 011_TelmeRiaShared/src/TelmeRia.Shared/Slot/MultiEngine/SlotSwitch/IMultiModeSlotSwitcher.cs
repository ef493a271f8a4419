/*
 * Switcher that holds several modes at once and switches to a list of modes either synchronously
 * or as a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
    public interface IMultiModeSlotSwitcher : ISlotSwitcher
    {
        IReadOnlyList<int> CurrentModes { get; }

        void Switch(IReadOnlyList<int> modes);

        Task SwitchAsync(IReadOnlyList<int> modes);
    }
}
