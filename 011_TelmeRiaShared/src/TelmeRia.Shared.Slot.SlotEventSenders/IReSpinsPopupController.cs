/*
 * Shows the start and end re-spins popups as cancellable tasks.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    /// <summary>
    /// Marked obsolete without the error flag, so each use compiles with a warning rather than an
    /// error.
    /// </summary>
    [System.Obsolete("Don't use this this controller, use TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups modules with controllers there and workers")]
    public interface IReSpinsPopupController
    {
        Task ShowStartPopupAsync(CancellationToken token);
        Task ShowEndPopupAsync(CancellationToken token);
    }
}
