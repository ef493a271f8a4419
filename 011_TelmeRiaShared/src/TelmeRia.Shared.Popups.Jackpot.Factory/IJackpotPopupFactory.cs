/*
 * Creates a JackpotPopup asynchronously and cancellably, and exposes a PopupType string alongside
 * that method.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.Jackpot.Factory
{
    public interface IJackpotPopupFactory
    {
        string PopupType { get; }

        Task<JackpotPopup> CreatePopupAsync(CancellationToken token);
    }
}
