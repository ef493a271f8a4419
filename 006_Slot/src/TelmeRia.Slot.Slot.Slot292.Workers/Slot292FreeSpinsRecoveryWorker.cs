/*
 * Restores the sticky icons when a free-spins session is recovered and returns that restore task
 * to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;
using TelmeRia.Slot.Slot.Slot292.Watermark;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292FreeSpinsRecoveryWorker:IWorker
    {
        private readonly Slot292StickyIconsController _stickyIconsController;
        private readonly Slot292StickyWatermarkController _watermarkController;

        public Slot292FreeSpinsRecoveryWorker(Slot292StickyIconsController stickyIconsController, Slot292StickyWatermarkController watermarkController)
        {
            _stickyIconsController = stickyIconsController;
            _watermarkController = watermarkController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // "state_1" is the state that the free-spins stop worker gives to every sticky object
            // after each free spin, so restored icons match their in-play look.
            return _stickyIconsController.RestoreStickyIconsAsync(token, "state_1");
        }
    }
}
