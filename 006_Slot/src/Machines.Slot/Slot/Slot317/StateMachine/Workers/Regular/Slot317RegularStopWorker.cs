/*
 * Stops the reels in the regular game. On each run it gets an action from the action provider,
 * plays it with StartActionSafeAsync and the given token, and returns that task, just as the
 * free-spin stop worker does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.Regular
{
    internal class Slot317RegularStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;

        public Slot317RegularStopWorker(IFramePulse framePulse, ISlotActionProvider actionProvider)
        {
            _framePulse = framePulse;
            _actionProvider = actionProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(_actionProvider.GetAction(), token);
        }
    }
}
