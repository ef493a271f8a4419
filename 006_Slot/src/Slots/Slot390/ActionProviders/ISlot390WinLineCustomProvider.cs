/*
 * Supplies a Monosyne interval action for fast win-line playback.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public interface ISlot390WinLineCustomProvider
    {
        AbstractIntervalAction GetFastWinLineAction();
    }
}
