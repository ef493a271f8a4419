/*
 * Shows a popup through a single cancellable asynchronous call that takes no data and returns
 * none.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers
{
    public interface IFreeSpinReTriggerPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
