/*
 * Opens a free-spins round. It shows the accumulated amount in the footer, plays the count popup
 * and then the start popup, and publishes Started from the current response. It then switches to
 * the free-spin background and multiplier panel. Each await finishes before the next step, so the
 * two popups never overlap, and the visual switch happens only after both have closed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot315.Panels;
using TelmeRia.Slot.Slot.Slot315.Popups;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315FreeSpinsStartWorker : IWorker
    {
        private readonly Slot315MultiplierPanelController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IBackgroundController _background;
        private readonly Slot315PopupManager _popupManager;
        private readonly IEventPublisher _publisher;
        private readonly ISpinStopFooter _footer;

        public Slot315FreeSpinsStartWorker(Slot315PopupManager popupManager, 
                                          IResponseProvider<SpinResponse> response, 
                                          IEventPublisher publisher, 
                                          Slot315MultiplierPanelController controller, 
                                          IBackgroundController background, ISpinStopFooter footer)
        {
            _popupManager = popupManager;
            _controller = controller;
            _background = background;
            _publisher = publisher;
            _response = response;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // A token that is already cancelled ends the worker before anything changes.
            // Cancellation after this point is only handed on to the popups.
            if (token.IsCancellationRequested)
            {
                return;
            }

            // The footer shows the amount, cast to long with 0 as the second argument, before
            // either popup plays.
            _footer.SetWin((long)_response.Current.FreeSpinsAmount, 0);
            await _popupManager.ShowFreeSpinsCountPopup(token);
            // This starts only once the count popup's task has completed.
            await _popupManager.ShowStartFreeSpinsPopup(token);
            
            // The message carries the count of FreeSpins entries, the total, the amount and the
            // mode id.
            _publisher.SendMessage(new Started(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins, 
                                              _response.Current.FreeSpinsAmount, _response.Current.freeSpinModeId));
            _background.ShowFreeSpinBackground();
            _controller.Show();
        }
    }
}
