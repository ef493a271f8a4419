/*
 * Shows a popup from a JackpotPopupDto, the type IJackpotPopupDataProvider returns, and exposes a
 * PopupType string alongside it.
 */
using TelmeRia.Shared.Popups.Jackpot.Data;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers.Show
{
    public interface IJackpotShowPopupController
    {
        string PopupType { get; }

        Task ShowPopupAsync(JackpotPopupDto dto, CancellationToken token);
    }
}
