/*
 * Starts a spin by asking the action provider for its action and running it on the frame pulse;
 * the returned task completes when that action ends. The action is fetched on every call, not once
 * at construction.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290ReSpinsSlotStartSpinWorker : IWorker
    {
        private readonly ISlotActionProvider _actionProvider;
        private readonly IFramePulse _framePulse;

        public Slot290ReSpinsSlotStartSpinWorker(ISlotActionProvider actionProvider, IFramePulse framePulse)
        {
            _actionProvider = actionProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
        }
    }
}
