/*
 * Builds the two frame controls asynchronously: a plain frame, and a win frame for a given int
 * level. Both calls accept a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Factory
{
    public interface ISlot369FrameControlFactory
    {
        public Task<Slot369FrameControl> CreateFrameAsync(CancellationToken token);
        public Task<Slot369WinFrameControl> CreateWinFrameAsync(int level, CancellationToken token);
    }
}
