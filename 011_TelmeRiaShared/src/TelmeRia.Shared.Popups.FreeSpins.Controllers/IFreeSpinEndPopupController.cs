/*
 * Shows a popup through a cancellable asynchronous call with no input and no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers
{
    public interface IFreeSpinEndPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
