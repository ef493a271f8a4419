/*
 * Single async entry point that runs the frame win state and can be cancelled through the token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Controller
{
    public interface ISlot369FrameWinController
    {
        public Task WinStateAsync(CancellationToken token);
    }
}
