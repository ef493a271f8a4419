using Monosyne.Actions.Interval;
using Monosyne.Components.Animations;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface IActionSlotSwitcher : ISlotSwitcher
{
    AbstractIntervalAction GetSwitchAction(int mode);
}
