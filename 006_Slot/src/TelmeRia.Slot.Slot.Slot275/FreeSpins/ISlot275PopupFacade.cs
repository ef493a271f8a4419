/*
 * Awaitable calls that show the start popup and the end popup.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public interface ISlot275PopupFacade
    {
        Task ShowStartPopupAsync();
        Task ShowEndPopupAsync();
    }
}
