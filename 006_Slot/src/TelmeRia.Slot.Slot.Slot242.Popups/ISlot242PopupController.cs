using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot242.Popups
{
    /// <summary>
    /// Shows the win popups of slot 242 (and the slots made on it): the popup scene at the given path, with the win amount.
    /// </summary>
    internal interface ISlot242PopupController
    {
        Task ShowPopupAsync(string popupPath, long winAmount);
    }
}
