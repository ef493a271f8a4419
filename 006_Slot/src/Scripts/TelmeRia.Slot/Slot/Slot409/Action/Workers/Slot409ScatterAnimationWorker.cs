/*
 * Runs one slot action on the frame pulse and returns a task that follows it. GetAction is called
 * on every DoWorkAsync, so each run gets the action the provider builds at that moment.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot409.Action.Workers
{
    public class Slot409ScatterAnimationWorker : IWorker
    {
        private readonly ISlotActionProvider _stopActionProvider;
        private readonly IFramePulse _framePulse;

        public Slot409ScatterAnimationWorker(
            ISlotActionProvider stopActionProvider,
            IFramePulse framePulse)
        {
            _stopActionProvider = stopActionProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The same token goes both to starting the action and to WithCancellation.
            return _framePulse
                .StartActionSafeAsync(_stopActionProvider.GetAction(), token)
                .WithCancellation(token);
        }
    }
}
