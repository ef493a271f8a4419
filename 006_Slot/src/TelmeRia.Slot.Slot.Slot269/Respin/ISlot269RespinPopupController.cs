/*
 * Cancellable awaitable calls that show the respin start popup and the respin finish popup.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public interface ISlot269RespinPopupController
    {
        Task ShowStartPopupAsync(CancellationToken token);
        Task ShowFinishPopupAsync(CancellationToken token);
    }
}
