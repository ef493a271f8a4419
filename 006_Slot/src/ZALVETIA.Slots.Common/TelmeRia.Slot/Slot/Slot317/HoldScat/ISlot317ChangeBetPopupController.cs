using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
    /// <summary>
    /// Slot317 change bet popup controller.
    /// </summary>
    internal interface ISlot317ChangeBetPopupController
    {
        /// <summary>
        /// Shows bet change popup.
        /// </summary>
        Task<bool> ShowBetChangePopupAsync(CancellationToken token);
    }
}
