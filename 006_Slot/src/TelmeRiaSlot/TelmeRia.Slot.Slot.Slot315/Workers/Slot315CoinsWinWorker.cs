/*
 * Worker that waits for the coins-win popup, then puts the footer back to idle spin and publishes
 * a Win message. That message carries the response's FreeSpinsAmount as a long, with 0 as the
 * second argument.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot315.Popups;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315CoinsWinWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot315PopupManager _popupManager;
        private readonly IEventPublisher _publisher;
        private readonly ISpinStopFooter _footer;

        public Slot315CoinsWinWorker(Slot315PopupManager popupManager,
                                         IResponseProvider<SpinResponse> response,
                                         IEventPublisher publisher, ISpinStopFooter footer)
        {
            _popupManager = popupManager;
            _publisher = publisher;
            _response = response;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The footer change and the message run only after the popup task completes. If that
            // task ends in an exception, neither step runs.
            await _popupManager.ShowCoinsWinPopup(token);
            _footer.ToIdleSpin();
            _publisher.SendMessage(new Win((long)_response.Current.FreeSpinsAmount, 0));
        }
    }
}
