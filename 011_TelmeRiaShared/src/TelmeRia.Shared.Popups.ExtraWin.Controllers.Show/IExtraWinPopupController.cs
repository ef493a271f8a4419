/*
 * Exposes a read-only ExtraWinType alongside a cancellable OpenPopupAsync; nothing in the
 * signatures links the two.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Show
{
    public interface IExtraWinPopupController
    {
        ExtraWinType WinType { get; }

        Task OpenPopupAsync(CancellationToken token);
    }
}
