/*
 * Puts the footer in its busy-stop state, runs the action from ISlotActionProvider through the
 * frame pulse until it finishes, then sets the footer to busy-spin.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinRunActionWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;
        private readonly ISpinStopFooter _footer;

        public Slot339ReSpinRunActionWorker(IFramePulse framePulse,
            ISlotActionProvider actionProvider,
            ISpinStopFooter footer)
        {
            _framePulse = framePulse;
            _actionProvider = actionProvider;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            await _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
            // Reached only after the action task completes; if it throws or is cancelled, the
            // footer stays in busy-stop.
            _footer.ToBusySpin();
        }
    }
}
