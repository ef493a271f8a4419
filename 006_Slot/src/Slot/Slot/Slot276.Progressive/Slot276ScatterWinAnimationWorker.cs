/*
 * A worker that runs the action provider's slot action on the frame pulse and returns the task for
 * that run.
 */
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ScatterWinAnimationWorker : IWorker
    {
        private readonly ISlotActionProvider _actionProvider;
        private readonly IFramePulse _framePulse;

        public Slot276ScatterWinAnimationWorker(ISlotActionProvider actionProvider, IFramePulse framePulse)
        {
            _actionProvider = actionProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The provider is asked for the action on every call, not once at construction.
            return _framePulse.StartActionAsync(_actionProvider.GetAction(), token).WithCancellation(token);
        }
    }
}
