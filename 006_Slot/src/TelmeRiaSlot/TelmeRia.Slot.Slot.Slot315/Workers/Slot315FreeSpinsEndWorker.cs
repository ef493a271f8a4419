/*
 * Closes a free-spins round. It waits for the end popup, publishes a balance update with the
 * round's FreeSpinsAmount and then the Ended message, and clears TotalFreeSpins on the shared
 * response. Finally it restores the regular background and hides the multiplier panel, undoing
 * what the start and recovery workers show.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot315.Panels;
using TelmeRia.Slot.Slot.Slot315.Popups;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315FreeSpinsEndWorker : IWorker
    {
        private readonly Slot315MultiplierPanelController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot315PopupManager _popupManager;
        private readonly IBackgroundController _background;
        private readonly IEventPublisher _publisher;

        public Slot315FreeSpinsEndWorker(Slot315PopupManager popupManager, 
                                         IResponseProvider<SpinResponse> response, 
                                         IEventPublisher publisher, 
                                         Slot315MultiplierPanelController controller, 
                                         IBackgroundController background)
        {
            _popupManager = popupManager;
            _controller = controller;
            _background = background;
            _publisher = publisher;
            _response = response;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Every later step waits for this popup. If its task faults, the balance update and
            // the reset never happen.
            await _popupManager.ShowEndFreeSpinsPopup(token);
            // Both messages go out before TotalFreeSpins is zeroed, so the response still holds
            // the round's totals while they are published.
            _publisher.SendMessage(new UpdateUserBalance((long)_response.Current.FreeSpinsAmount, 0));
            _publisher.SendMessage<Ended>();
            // This writes into the shared response object, so any later reader of
            // _response.Current sees 0.
            _response.Current.TotalFreeSpins = 0;
            _background.ShowRegularBackground();
            _controller.Hide();
        }
    }
}
