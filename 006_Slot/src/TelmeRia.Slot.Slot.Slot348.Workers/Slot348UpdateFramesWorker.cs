/*
 * Worker step that refreshes the spin progress state while the footer is in its busy-stop state.
 * It then announces the prize reveal and switches the footer to busy-spin.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot348.Workers
{
    public class Slot348UpdateFramesWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot348SpinProgressFacade _progressFacade;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot348UpdateFramesWorker(Slot348SpinProgressFacade progressFacade, ISpinStopFooter footer, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
        {
            _progressFacade = progressFacade;
            _footer = footer;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            // A cancelled update is swallowed so the flow carries on. The finally block sends the
            // reveal event, with the current win and free-spins amounts, whether the update
            // finished, was cancelled or threw, and that send is not awaited. ToBusySpin is
            // reached only when no other exception escapes.
            try
            {
                await _progressFacade.UpdateStateAsync();
            }
            catch (OperationCanceledException)
            {
                
            }
            finally
            {
                _eventAggregator.SendMessageAsync(new Slot348ProgressPrizeRevealEvent(_responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinsAmount));
            }
            _footer.ToBusySpin();
        }
    }
}
