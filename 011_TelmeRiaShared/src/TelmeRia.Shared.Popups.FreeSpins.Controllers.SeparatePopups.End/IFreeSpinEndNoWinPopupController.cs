/*
 * Shows a popup through one cancellable asynchronous call that takes no other input and returns no
 * result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    public interface IFreeSpinEndNoWinPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
