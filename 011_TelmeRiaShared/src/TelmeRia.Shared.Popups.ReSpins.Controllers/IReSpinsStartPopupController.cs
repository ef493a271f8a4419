/*
 * Shows a popup through a cancellable asynchronous call that takes no data and returns none.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers
{
    public interface IReSpinsStartPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
