/*
 * Handles the Slot356 regular respins end win, given respin and free-spin win amounts and an
 * integer multiplier.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins
{
    internal interface ISlot356EndReSpinsWinProcessor
    {
        Task ProcessAsync(
            double rsWinAmount,
            double fsWinAmount,
            int multiplier,
            CancellationToken token
        );
    }
}
