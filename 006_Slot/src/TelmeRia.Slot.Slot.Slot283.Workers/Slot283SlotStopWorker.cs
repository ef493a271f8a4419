/*
 * Worker that plays the regular spin animation when the reels stop. It takes an interval action
 * from the regular spin animation component and runs it on the frame pulse.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot283.Animations;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot283.Workers
{
    internal class Slot283SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot283RegularSpinAnimationComponent _slotActionProvider;

        public Slot283SlotStopWorker(
            IFramePulse framePulse,
            Slot283RegularSpinAnimationComponent slotActionProvider)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The action is requested at every run rather than stored in the constructor, so each
            // stop uses whatever the component currently supplies.
            AbstractIntervalAction spinAction = _slotActionProvider.GetAction();
            return _framePulse.StartActionSafeAsync(spinAction, token);
        }
    }
}
