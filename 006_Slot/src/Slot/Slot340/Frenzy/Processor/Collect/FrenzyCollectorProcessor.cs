/*
 * Runs the collect variant of frenzy processing by forwarding to the frenzy icons controller.
 * Processing collects the icons asynchronously, while cleanup clears them synchronously and
 * returns a completed task, so cleanup's token goes unused.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect {
	public class FrenzyCollectorProcessor : IFrenzyProcessor {
		private readonly ICollectableFrenzyIconsController _frenzyIconsController;

		public FrenzyCollectorProcessor(ICollectableFrenzyIconsController frenzyIconsController) {
			_frenzyIconsController = frenzyIconsController;			
		}

		public Task ProcessAsync(CancellationToken token) {
			return _frenzyIconsController.CollectFrenzyIconsAsync(token);
		}		

		public Task CleanupAsync(CancellationToken token) {
			_frenzyIconsController.CleanupFrenzyIcons();

			return Task.CompletedTask;
		}
	}
}
