/*
 * Worker step that runs the frame win controller's win state and completes when that state
 * finishes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369FrameWinWorker : IWorker
    {
        private ISlot369FrameWinController _frameController;

        public Slot369FrameWinWorker(ISlot369FrameWinController frameController)
        {
            _frameController = frameController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Cancellation is passed through the token to the controller.
            return _frameController.WinStateAsync(token);
        }
    }
}
