/*
 * Stops the reels by running a slot action: each DoWorkAsync asks the provider for an action and
 * starts it through the frame pulse with the caller's cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot288.Animations.Worker
{
    /// <summary>Stops the slot: runs the stop action of the slot action provider it is given.</summary>
    public class Slot288SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;

        public Slot288SlotStopWorker(IFramePulse framePulse, ISlotActionProvider slotActionProvider)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
        }

        /// <summary>
        /// The action is fetched on every call rather than cached.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token) =>
            _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token);
    }
}
