/*
 * Frenzy processor for the default case that does no work: processing and cleanup both complete
 * immediately.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Default {
    public class FrenzyEmptyProcessor : IFrenzyProcessor {
		public Task ProcessAsync(CancellationToken token) {
			return Task.CompletedTask;
		}

		public Task CleanupAsync(CancellationToken token) {
			return Task.CompletedTask;
		}
    }
}
