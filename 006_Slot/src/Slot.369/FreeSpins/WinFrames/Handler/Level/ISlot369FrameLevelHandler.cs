/*
 * Handles frame win rewards for one level. Level() returns that int level, and HandleAsync takes
 * the list of reward dtos and a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Handler.Level
{
    public interface ISlot369FrameLevelHandler
    {
        public int Level();
        public Task HandleAsync(List<Slot369FrameWinRewardDto> rewards, CancellationToken token);
    }
}
