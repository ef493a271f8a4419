/*
 * Turns leak notifications from the unmanaged and managed trackers into a single analytics event.
 * Each notification restarts an 8 second wait. When a wait finishes without being superseded, both
 * trackers are queried again. If a leak is still reported, the controller unsubscribes from both
 * and writes a MemoryLeakHardgate event with details from each tracker.
 */
using System;
using System.Linq;
using Monosyne.Utils;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using System.Threading.Tasks;
using System.Threading;


namespace Slots.Common.Utils.Memory
{
	public class MemoryLeaksHardgateController : IDisposable
	{
		private readonly IEventStream _eventStream;
		private const int LeakVerificationDelayMs = 8000;
		private CancellationTokenSource _verificationCts;

		public MemoryLeaksHardgateController(IEventStream eventStream)
		{
			_eventStream = eventStream;
			UnmanagedMemoryTracker.Instance.UnmanagedLeaksFound += OnLeakDetected;
			AliveObjectsTracker.Instance.ManagedLeaksFound += OnLeakDetected;
		}

		private async void OnLeakDetected()
		{
			// Cancelling the previous token ends its pending delay. So two notifications 3 s apart
			// produce one check, 8 s after the later one.
			_verificationCts?.Cancel();
			_verificationCts = new CancellationTokenSource();
			try
			{
				await Task.Delay(LeakVerificationDelayMs, _verificationCts.Token);
			}
			catch (OperationCanceledException)
			{
				return;
			}
			if (_verificationCts.IsCancellationRequested) return;

			if (CheckLeaksExists())
			{
				// Unsubscribing before writing means at most one hardgate event is written per
				// controller.
				UnsubscribeLeakTrackers();
				var leakInfo = "Unmanaged: " + UnmanagedMemoryTracker.Instance.LeakData + " \n" +
				               " Managed: " + string.Join(",", AliveObjectsTracker.Instance.CheckMemoryLeaksInfo());
				_eventStream.Write(EsEventsInternal.MemoryLeakHardgate(leakInfo));
			}
		}

		private bool CheckLeaksExists()
		{
			// Either tracker reporting a leak is enough; the managed side counts as leaking when
			// its info list is non-empty.
			return UnmanagedMemoryTracker.Instance.IsMemoryLeak ||
			       AliveObjectsTracker.Instance.CheckMemoryLeaksInfo().Any();
		}

		private void UnsubscribeLeakTrackers()
		{
			UnmanagedMemoryTracker.Instance.UnmanagedLeaksFound -= OnLeakDetected;
			AliveObjectsTracker.Instance.ManagedLeaksFound -= OnLeakDetected;
		}

		#region Dispose

		/// <summary>
		/// Removes this controller's handler from both tracker events.
		/// </summary>
		public void Dispose()
		{
			UnsubscribeLeakTrackers();
		}

		#endregion
	}
}
