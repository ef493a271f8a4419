/*
 * Returns the scene to its base-game look after free spins: the background switches at once, then
 * the knight frame's mode change is returned as the task to await.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361FreeSpinsEndedWorker : IWorker
    {
        private readonly Slot361KnightFrameComponent _frameController;
        private readonly Slot361BackgroundController _backgroundController;

        public Slot361FreeSpinsEndedWorker(
            Slot361KnightFrameComponent frameController,
            Slot361BackgroundController backgroundController)
        {
            _frameController = frameController;
            _backgroundController = backgroundController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the frame change, the reverse of the begin worker's order, which swaps
            // the background only after the frame.
            _backgroundController.ChangeBackground(false);
            return _frameController.ChangeGameModeAsync(false, token).WithCancellation(token);
        }
    }
}
