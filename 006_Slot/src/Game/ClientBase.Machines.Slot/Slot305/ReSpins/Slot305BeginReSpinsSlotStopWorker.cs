using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot305.ReSpins
{
    /// <summary>
    /// Slot 305's stop of the spin that begins re-spins: the reels stop, the win is sent and the spin's win lines
    /// play (slot 305's win lines, on each active engine) before the re-spins begin.
    /// </summary>
    internal class Slot305BeginReSpinsSlotStopWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot280ReSpinsActionProvider _reSpinsActionProvider;
        private readonly Slot305ActionProvider _actionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot305BeginReSpinsSlotStopWorker(ISpinStopFooter footer, IEventAggregator eventAggregator,
            Slot280ReSpinsActionProvider reSpinsActionProvider, Slot305ActionProvider actionProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _footer = footer;
            _eventAggregator = eventAggregator;
            _reSpinsActionProvider = reSpinsActionProvider;
            _actionProvider = actionProvider;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var response = _responseProvider.Current;

            _footer.ToBusyStop();

            await _reSpinsActionProvider.StopAsync(token);
            _eventAggregator.SendMessage(new SlotEvents.Win(response.WinAmount, response.FreeSpinsAmount));
            await _actionProvider.PlayWinLinesAsync(token);
        }
    }
}
