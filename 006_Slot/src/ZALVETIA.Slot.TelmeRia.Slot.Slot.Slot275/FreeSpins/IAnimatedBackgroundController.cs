/*
 * Interval actions that enable and disable the animated background, plus a Restore call.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public interface IAnimatedBackgroundController
    {
        AbstractIntervalAction GetEnableAction();
        AbstractIntervalAction GetDisableAction();
        void Restore();
    }
}
