/*
 * Initializes the collectable frenzy icons by returning the controller's InitAsync task with the
 * caller's token, so the worker finishes only when initialization does and any failure or
 * cancellation passes straight through.
 */
using System.Threading;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Worker {
    internal class FrenzyIconsInitWorker : IWorker {
	    private readonly ICollectableFrenzyIconsController _frenzyIconsController;
	    
        public FrenzyIconsInitWorker(ICollectableFrenzyIconsController frenzyIconsController) {
	        _frenzyIconsController = frenzyIconsController;
        }

        public Task DoWorkAsync(CancellationToken token) {
	        return _frenzyIconsController.InitAsync(token);
        }
	}
}
