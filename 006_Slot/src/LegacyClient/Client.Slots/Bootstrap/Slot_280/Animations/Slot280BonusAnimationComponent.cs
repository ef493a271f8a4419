/*
 * Replaces the bonus animation's stop step with the provider's parallel stop across all engines.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot280.Animations
{
    internal class Slot280BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly Slot280BaseGameActionProvider _actionProvider;

        public Slot280BonusAnimationComponent(Slot280BaseGameActionProvider actionProvider)
        {
            _actionProvider = actionProvider;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // The response argument is not used; the per-engine reels come from the provider's
            // response holder instead.
            return _actionProvider.GetBonusStopAction();
        }
    }
}
