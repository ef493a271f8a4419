/*
 * Async contract for Slot369 free-spin frames: update, relative update and recovery of their
 * state, each cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Controller
{
    public interface ISlot369FrameController
    {
        Task UpdateStateAsync(CancellationToken token);

        Task RelativeUpdateStateAsync(CancellationToken token);

        Task RecoverStateAsync(CancellationToken token);
    }
}
