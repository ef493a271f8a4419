/*
 * Extends the Slot242 popup controller with one generic call that builds, fills and shows a
 * Slot252 jackpot popup.
 */
using Slots.Common;
using Slots.Common.Machines.Resources;
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot242.Popups;

namespace TelmeRia.Slot.Slot.Slot252.Popups
{
    internal class Slot252PopupController : Slot242PopupController, ISlot252PopupController
    {
        public Slot252PopupController(IEventAggregator eventAggregator, ISlotUiControlFactory uiControlFactory)
            : base(eventAggregator, uiControlFactory)
        {
        }
        
        /// <summary>
        /// Creates a popup of type T through the UI factory and calls Init with the amount and
        /// state before showing it, then awaits the show. A cancelled operation is swallowed so the
        /// caller simply continues, while other exceptions propagate.
        /// </summary>
        public async Task ShowJackpotPopupAsync<T>(long winAmount, string state) where T : Slot252JackpotWinPopup
        {
            try
            {
                var popup = await _uiControlFactory.CreateAndInitializeAsync<T>();

                popup.Init(winAmount, state);
                await _slotPopupController.ShowAsyncV3(popup);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
