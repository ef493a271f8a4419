/*
 * Starts every child worker at once with the same token and completes when all of them have.
 * Task.WhenAll carries their failures, and with no workers it completes at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
	public class CompositeParallelWorker : IWorker
	{
		private readonly System.Collections.Generic.IEnumerable<IWorker> _workers;

		public CompositeParallelWorker(params IWorker[] workers)
		{
			this._workers = workers;
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			return Task.WhenAll(this._workers.Select(w => w.DoWorkAsync(token)));
		}
	}
}
