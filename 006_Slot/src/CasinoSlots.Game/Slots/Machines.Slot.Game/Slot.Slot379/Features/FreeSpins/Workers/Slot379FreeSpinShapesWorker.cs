/*
 * Worker that passes the cancellation token to the sticky controller's FormShape and returns its
 * task, so the worker ends when shape forming ends.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    public class Slot379FreeSpinShapesWorker : IWorker
    {
        private readonly Slot379FreeSpinStickyController _freeSpinStickyController;

        public Slot379FreeSpinShapesWorker(Slot379FreeSpinStickyController freeSpinStickyController)
        {
            _freeSpinStickyController = freeSpinStickyController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinStickyController.FormShape(token);
        }
    }
}
