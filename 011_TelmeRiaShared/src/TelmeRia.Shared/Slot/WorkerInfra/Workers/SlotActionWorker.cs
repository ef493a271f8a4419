/*
 * Worker that asks its provider for an action on each DoWorkAsync call and starts that action on
 * the frame pulse. It returns the task from StartActionSafeAsync and passes the given cancellation
 * token along.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Actions
{
    public class SlotActionWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;

        public SlotActionWorker(IFramePulse framePulse, ISlotActionProvider actionProvider)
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
