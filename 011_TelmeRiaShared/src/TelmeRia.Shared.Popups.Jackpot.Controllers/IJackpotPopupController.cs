/*
 * Shows a popup given only a token; no DTO is passed in, unlike IJackpotShowPopupController.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers
{
    public interface IJackpotPopupController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
