/*
 * Shows the Slot290 free-spins start popup and, after the popup's hide delay, sends a
 * ChangeBackgroundFreeSpins message through the event aggregator. CreateStartFreeSpinsPopupAsync
 * builds the popup and keeps it in _customPopup. SetPopupShowState then configures that popup and
 * waits on it, so the popup must be created before the show state is set.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Slot.Slot.Slot290.Config.FreeSpins;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins
{
    public class Slot290FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot290FreeSpinsConfig _freeSpinsConfig;

        private Slot290StartFreeSpinsPopup _customPopup;
        public Slot290FreeSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory, IEventAggregator eventAggregator,
            IStageHolder stageHolder, Slot290FreeSpinsConfig freeSpinsConfig, StartFreeSpinsPopupDto startFreeSpinDto) :
            base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            _eventAggregator = eventAggregator;
            _freeSpinsConfig = freeSpinsConfig;
        }

        protected override async void SetPopupShowState()
        {
            try
            {
                base.SetPopupShowState();
                // The config's DelayBgChange becomes the popup's wait, in milliseconds, between
                // starting its hide state and raising Timeout.
                _customPopup.SetTimeout(_freeSpinsConfig.DelayBgChange);
                // Waits for the popup's Timeout event, with DisposeToken passed for cancellation.
                // The two lambdas add and remove the handler.
                await TaskHelpers.FromEvent(e => _customPopup.Timeout += e, e => _customPopup.Timeout -= e, DisposeToken);
                // Runs only after Timeout fires. When the wait is cancelled, the
                // OperationCanceledException is caught below and no background message is sent.
                _eventAggregator.SendMessage(new Slot290Events.ChangeBackgroundFreeSpins());
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            var popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot290StartFreeSpinsPopup>(token);
            // Keeps the popup for SetPopupShowState and returns it to the base class.
            return _customPopup = popup;
        }
    }
}
