/*
 * Shows a popup through one cancellable asynchronous call with no input and no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers
{
    public interface IReSpinsEndPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
