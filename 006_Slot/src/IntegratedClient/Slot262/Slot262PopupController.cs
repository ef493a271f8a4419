/*
 * Adds a jackpot win popup to the Slot242 popup controller. It creates and initialises the popup
 * UI, fills it with the win amount, jackpot state and multiplier, and shows it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot242.Popups;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot262.Popups
{
    internal class Slot262PopupController : Slot242PopupController, ISlot262PopupController
    {
        public Slot262PopupController(IEventAggregator eventAggregator, ISlotUiControlFactory uiControlFactory) : base(eventAggregator, uiControlFactory)
        { }

        public async Task ShowJackpotPopupAsync(long winAmount, string jpState, int multiplier, CancellationToken token)
        {
            // Cancellation is swallowed, so the method completes normally and the caller cannot
            // tell a cancelled popup from a shown one.
            try
            {
                var popup = await _uiControlFactory.CreateAndInitializeAsync<Slot262JackpotWinPopupUi>(token);
                popup.Init(winAmount, jpState, multiplier);

                // The token is passed only to popup creation, not to the show call.
                await _slotPopupController.ShowAsyncV3(popup);
            }
            catch (OperationCanceledException)
            { }
        }
    }
}
