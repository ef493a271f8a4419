using System.Threading.Tasks;
using TelmeRia.Slot.Components.PopupsComponents;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot242.Popups
{
    /// <summary>
    /// Shows the win popups of slot 242 and the slots made on it (252, 262 add their jackpot popups): the popup scene
    /// at the given path gets the win amount and is shown until it closes.
    /// </summary>
    internal class Slot242PopupController : ISlot242PopupController
    {
        protected readonly ISlotUiControlFactory _uiControlFactory;
        protected readonly SlotPopupController _slotPopupController;

        public Slot242PopupController(IEventAggregator eventAggregator, ISlotUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
            _slotPopupController = new SlotPopupController(eventAggregator);
        }

        public async Task ShowPopupAsync(string popupPath, long winAmount)
        {
            var popup = await _uiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupWithSkipV3>(popupPath);
            popup.SetWin(winAmount);
            await _slotPopupController.ShowAsyncV3(popup);
        }
    }
}
