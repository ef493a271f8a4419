/*
 * A worker that restores frame state by handing its token to the frame controller's
 * RecoverStateAsync and returning that task.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Controller;
using System.Threading;
using System.Threading.Tasks;


namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames
{
    public class Slot369FrameRecoveryWorker : IWorker
    {
        ISlot369FrameController _frameController;

        public Slot369FrameRecoveryWorker(ISlot369FrameController frameController)
        {
            _frameController = frameController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _frameController.RecoverStateAsync(token);
        }
    }
}
