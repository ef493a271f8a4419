/*
 * Worker that waits for the reels to stop by running the provider's stop action on the frame
 * pulse. The action is read when DoWorkAsync is called. SetStopAction must have run before that,
 * as the update counter worker does, or there is no action to run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307ImmediatelyStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IImmediatelyStopProvider _immediatelyStopProvider;

        public Slot307ImmediatelyStopWorker(IFramePulse framePulse, IImmediatelyStopProvider immediatelyStopProvider)
        {
            _framePulse = framePulse;
            _immediatelyStopProvider = immediatelyStopProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var action = _immediatelyStopProvider.WaitForStopAction;
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
