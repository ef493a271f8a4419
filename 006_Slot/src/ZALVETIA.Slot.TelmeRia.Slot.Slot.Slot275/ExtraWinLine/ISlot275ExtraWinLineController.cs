/*
 * Cancellable awaitable calls that show the extra win line in either parallel or sequential form.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot275.ExtraWinLine
{
    public interface ISlot275ExtraWinLineController
    {
        Task ShowParallelWinAsync(CancellationToken token);
        Task ShowSequentialWinAsync(CancellationToken token);
    }
}
