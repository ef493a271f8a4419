using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot242.Popups;

namespace TelmeRia.Slot.Slot.Slot252.Popups
{
    /// <summary>
    /// The popups of slot 242, and slot 252's jackpot win popups (the popup type, its win amount and its state).
    /// </summary>
    internal interface ISlot252PopupController : ISlot242PopupController
    {
        Task ShowJackpotPopupAsync<T>(long winAmount, string state) where T : Slot252JackpotWinPopup;
    }
}
