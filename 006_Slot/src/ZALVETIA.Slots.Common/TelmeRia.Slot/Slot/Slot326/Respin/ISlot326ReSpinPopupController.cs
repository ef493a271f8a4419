using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    /// <summary>
    /// Slot326 RS popups.
    /// </summary>
    public interface ISlot326ReSpinPopupController
    {
        /// <summary>
        /// Shows start popup.
        /// </summary>
        Task ShowStartPopupAsync(CancellationToken token);

        /// <summary>
        /// Shows pop up.
        /// </summary>
        Task ShowEndPopupAsync(CancellationToken token);

        /// <summary>
        /// Shows 9x9 board pop up.
        /// </summary>
        Task ShowFullBoardPopupAsync(string state, CancellationToken token);
    }
}
