/*
 * Same signature as IFreeSpinEndNoWinPopupController, but a distinct type, so each interface can
 * have its own implementation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    public interface IFreeSpinEndWinPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
