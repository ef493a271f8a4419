/*
 * Worker that puts the spin footer into its busy state, runs the finish popup and map reset flow,
 * and then returns the footer to idle.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot310.Map.FinishFlow
{
    public class Slot310FinalRowWorker : IWorker
    {
        private readonly Slot310FinalRowController _finalRowController;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot310FinalRowWorker(Slot310FinalRowController finalRowController, ISpinStopFooter spinStopFooter)
        {
            _finalRowController = finalRowController;
            _spinStopFooter = spinStopFooter;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _spinStopFooter.ToBusySpin();

            await _finalRowController.ShowPopupAndResetMapAsync(token);

            // Reached only when the flow completes normally; an exception or cancellation leaves
            // the footer in the busy state.
            _spinStopFooter.ToIdleSpin();
        }
    }
}
