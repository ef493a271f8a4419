/*
 * Returns the interval action for the multiplier icons' swap animation.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot270
{
    internal interface IMultiplierIconsWinAnimationProvider
    {
        AbstractIntervalAction GetSwapAnimation();
    }
}
