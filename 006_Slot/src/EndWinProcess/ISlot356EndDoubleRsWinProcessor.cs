/*
 * Contract for Slot356 double respin end-win handlers: each has an integer priority, reports
 * whether it handles a tag, and processes that tag asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess
{
    internal interface ISlot356EndDoubleRsWinProcessor
    {
        int Priority { get; }

        bool IsCompatible(
            string tag
        );

        Task WinProcessAsync(
            string tag,
            CancellationToken token
        );
    }
}
