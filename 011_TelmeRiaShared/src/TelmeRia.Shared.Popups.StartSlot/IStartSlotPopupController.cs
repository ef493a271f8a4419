/*
 * Shows a popup through one cancellable asynchronous call with no input and no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public interface IStartSlotPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
