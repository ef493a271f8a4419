/*
 * Returns the interval action for the respins force-finish animation.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot264.ReSpins
{
    internal interface IRespinsForceFinishAnimationController
    {
        AbstractIntervalAction GetForceFinishAnimation();
    }
}
