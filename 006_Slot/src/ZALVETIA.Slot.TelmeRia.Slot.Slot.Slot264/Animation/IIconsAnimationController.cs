/*
 * Returns the interval action for the icons' win animation.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot264
{
    public interface IIconsAnimationController
    {
        AbstractIntervalAction GetWinAnimation();
    }
}
