/*
 * Processes the Slot356 double respins end win from two win process models and returns a double,
 * awaited with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins
{
    internal interface ISlot356EndDoubleReSpinsWinProcessor
    {
        Task<double> ProcessAsync(
            Slot356WinProcessModel firstModel,
            Slot356WinProcessModel secondModel,
            CancellationToken token
        );
    }
}
