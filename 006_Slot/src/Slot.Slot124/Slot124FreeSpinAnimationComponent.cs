/*
 * Replaces the base free-spins entry action with a zero-duration empty action, so that step takes
 * no time.
 */
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;


namespace TelmeRia.Slot.Slot.Slot124
{
    internal class Slot124FreeSpinAnimationComponent: FreeSpinAnimationComponent
    {
        protected override AbstractIntervalAction GetBeginFreeSpinsEnterAction()
        {
            return new EmptyIntervalAction(0f);
        }
    }
}
