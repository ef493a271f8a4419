/*
 * Extends the Slot242 popup controller with a cancellable jackpot popup that takes a win amount, a
 * jackpot state string and a multiplier.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot242.Popups;

namespace TelmeRia.Slot.Slot.Slot262.Popups
{
    internal interface ISlot262PopupController : ISlot242PopupController
    {
        Task ShowJackpotPopupAsync(long winAmount, string jpState, int multiplier, CancellationToken token);
    }
}
