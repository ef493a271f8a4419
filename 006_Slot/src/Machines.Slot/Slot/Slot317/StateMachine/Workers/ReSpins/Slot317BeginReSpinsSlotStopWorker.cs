/*
 * Runs the stop sequence when re-spins begin. The footer goes to busy-stop and the provider's
 * action plays. Then a Win event with the response's win amount and free-spins amount is
 * published, and all winning lines play together. Each await finishes before the next step starts.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot317.StateMachine.Workers.ReSpins
{
    internal class Slot317BeginReSpinsSlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotActionProvider _actionProvider;
        private readonly WinLineActionFactory _winLineActionFactory;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot317BeginReSpinsSlotStopWorker(IFramePulse framePulse, ISpinStopFooter footer,
            IEventAggregator eventAggregator, ISlotActionProvider actionProvider,
            WinLineActionFactory winLineActionFactory, IResponseProvider<SpinResponse> responseProvider)
        {
            _framePulse = framePulse;
            _footer = footer;
            _eventAggregator = eventAggregator;
            _actionProvider = actionProvider;
            _winLineActionFactory = winLineActionFactory;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Cancellation is checked before the footer or any action is touched.
            token.ThrowIfCancellationRequested();
            // The response is read once at the start, so the Win event uses the response that was
            // current when the worker began.
            SpinResponse response = _responseProvider.Current;

            _footer.ToBusyStop();
            await _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
            // The event is sent only after the stop action has finished, and before the all-lines
            // win animation starts.
            _eventAggregator.SendMessage(new SlotEvents.Win(response.WinAmount, response.FreeSpinsAmount));
            await _framePulse.StartActionAsync(_winLineActionFactory.Create(WinLineActionType.MultiWinAllLines), token);
        }
    }
}
