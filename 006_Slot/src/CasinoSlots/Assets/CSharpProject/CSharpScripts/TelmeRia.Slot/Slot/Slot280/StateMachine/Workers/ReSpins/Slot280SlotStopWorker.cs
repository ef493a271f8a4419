/*
 * Handles the reel stop during re-spins. It puts the footer into its busy-stop state, waits for
 * the stop actions, publishes a win event built from the current response and then plays the win
 * lines. The order matters: the win event goes out only after the reels have stopped and before
 * the win lines begin.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.ReSpins
{
    internal class Slot280SlotStopWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot280ReSpinsActionProvider _actionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot280SlotStopWorker(ISpinStopFooter footer, IEventAggregator eventAggregator,
            Slot280ReSpinsActionProvider actionProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _footer = footer;
            _eventAggregator = eventAggregator;
            _actionProvider = actionProvider;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Checks for cancellation before touching the footer, so a cancelled worker leaves the
            // footer as it was.
            token.ThrowIfCancellationRequested();

            // The response is read once, before any await, so the win event uses the response that
            // was current when the stop began.
            var response = _responseProvider.Current;

            _footer.ToBusyStop();

            await _actionProvider.StopAsync(token);
            // Sends the win amount and free-spins amount from the captured response.
            _eventAggregator.SendMessage(new SlotEvents.Win(response.WinAmount, response.FreeSpinsAmount));
            await _actionProvider.PlayWinLinesAsync(token);
        }
    }
}
