/*
 * Plays two actions one after the other on the frame pulse. The first comes from the regular spin
 * animation component and the second from the line action provider. If the token is cancelled
 * after the first, the second is skipped.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot261.Animations;
using TelmeRia.Slot.Slot.Slot283.Animations;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot283.Workers
{
    internal class Slot283StopToBonusWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot261AutoSpinLineActionProvider _lineActionProvider;
        private readonly Slot283RegularSpinAnimationComponent _slotActionProvider;

        public Slot283StopToBonusWorker(
            IFramePulse framePulse,
            Slot261AutoSpinLineActionProvider lineActionProvider,
            Slot283RegularSpinAnimationComponent slotActionProvider)
        {
            _framePulse = framePulse;
            _lineActionProvider = lineActionProvider;
            _slotActionProvider = slotActionProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Despite its name, lineAction holds the regular spin animation action. The line
            // provider's action is the one stored in spinAction below.
            var lineAction = _slotActionProvider.GetAction();
            await _framePulse.StartActionSafeAsync(lineAction, token);

            // This returns early so that a cancelled step does not start the second animation.
            if (token.IsCancellationRequested)
            {
                return;
            }

            AbstractIntervalAction spinAction = _lineActionProvider.GetAction();
            await _framePulse.StartActionSafeAsync(spinAction, token);
        }
    }
}
