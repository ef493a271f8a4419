/*
 * Abstracts a timer that raises Elapsed, optionally repeating, on a settable synchronization
 * context.
 */
using System;
using System.Threading;

namespace Slots.Common
{
	public interface ITimer
	{
		SynchronizationContext SynchronizingObject { get; set; }
		bool AutoReset { get; set; }

		event Action<object, EventArgs> Elapsed;
		void Start();
		void Stop();
	    void Dispose();
	}
}
