/*
 * Shows the Slot369 free-spin start popup asynchronously, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins
{
    public interface ISlot369FreeSpinStartPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
