/*
 * Immutable pair of interval actions: one for an element's active look and one for its dimmed
 * look.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Common.Denomination
{
    public struct AnimElement
    {
        public readonly AbstractIntervalAction ActiveAnimation;
        public readonly AbstractIntervalAction DimmedAnimation;

        public AnimElement(AbstractIntervalAction active, AbstractIntervalAction dimmed)
        {
            ActiveAnimation = active;
            DimmedAnimation = dimmed;
        }
    }
}
