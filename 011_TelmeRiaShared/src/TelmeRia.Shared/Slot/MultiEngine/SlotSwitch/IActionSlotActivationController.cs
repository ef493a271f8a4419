/*
 * Extends activation control with interval actions for activating and deactivating, so they can be
 * composed with other actions.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface IActionSlotActivationController : ISlotActivationController
{
    public AbstractIntervalAction GetActivateAction();

    public AbstractIntervalAction GetDeactivateAction();
}
