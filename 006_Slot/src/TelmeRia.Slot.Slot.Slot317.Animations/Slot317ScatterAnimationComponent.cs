/*
 * Supplies the scatter line animation for the multi-engine scatter component. It always takes that
 * animation from the injected action provider and never reads the spin response.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.Animations
{
    internal class Slot317ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly ISlotActionProvider _actionProvider;

        public Slot317ScatterAnimationComponent(ISlotActionProvider actionProvider) : base()
        {
            _actionProvider = actionProvider;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return _actionProvider.GetAction();
        }
    }
}
