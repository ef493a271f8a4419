/*
 * Runs the injected provider's stop action on the frame pulse and passes the caller's cancellation
 * token through. A fresh action is requested from the provider on every DoWorkAsync call, so which
 * stop sequence plays depends only on the provider registered for this worker.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Workers
{
    public class Slot376SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;

        public Slot376SlotStopWorker(
            IFramePulse framePulse,
            ISlotActionProvider slotActionProvider)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
        }

        public Task DoWorkAsync(CancellationToken token) => _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token);
    }
}
