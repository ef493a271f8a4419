using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot218.Animations
{
    /// <summary>
    /// The regular spin of slot 218's family (the multi engine regular spin). As an action provider it gives the stop
    /// of the reels on the current response, which the transitions that take the place of MakeRequest -> Stop (269's
    /// good fortune and begin re-spins) play, as Slot283RegularSpinAnimationComponent does.
    /// </summary>
    public class Slot218RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent, ISlotActionProvider
    {
        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction(CurrentResponse);
        }
    }
}
