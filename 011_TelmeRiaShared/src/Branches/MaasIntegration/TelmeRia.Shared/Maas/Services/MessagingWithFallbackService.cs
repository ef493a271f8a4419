/*
 * Base for services whose data arrives through messaging. GetInfoAsync waits up to a configured
 * time for a subclass to complete InfoTcs, and on timeout it asks the overridable fallback
 * instead. It reports success, fallback or failure to the event stream and the log, then replaces
 * InfoTcs so the next call waits for new data. The wait time is read from configuration once and
 * then cached.
 */
using System.Threading.Tasks;
using XLog;
using Slots.Common.Helpers;
using TelmeRia.Shared.Maas.EventStream;

namespace TelmeRia.Shared.Maas.Services
{
	public abstract class MessagingWithFallbackService<TData>
	{
		protected abstract string ServiceName { get; }

		/// <summary>
		/// Subclasses complete this when data arrives; data delivered between calls completes the
		/// source that the next GetInfoAsync awaits.
		/// </summary>
		protected TaskCompletionSource<TData> InfoTcs = new TaskCompletionSource<TData>();

		private readonly IMaasMessagingEventStream _eventStream;
		private readonly IMaasGlobalConfigurationService _configurationService;
		private readonly ITaskHelperWrapper _taskHelperWrapper;

		protected readonly Logger Log;

		/// <summary>
		/// Null until the first lookup, then cached for the lifetime of the service.
		/// </summary>
		private int? _messagingFallBackDuration;

		public MessagingWithFallbackService(IMaasMessagingEventStream eventStream,
			IMaasGlobalConfigurationService configurationService, ITaskHelperWrapper taskHelperWrapper)
		{
			_eventStream = eventStream;
			_configurationService = configurationService;
			_taskHelperWrapper = taskHelperWrapper;

			Log = LogManager.Default.GetLogger(GetType().Name);
		}

		public async Task<TData> GetInfoAsync()
		{
			var fallbackDuration = await GetMessagingFallBackWaitDurationAsync();

			// Captured before waiting so the completion check and the read below refer to the same
			// source.
			var infoTask = InfoTcs.Task;

			Log.Info($"Get info started from service {ServiceName}");

			var completionResult = await _taskHelperWrapper.TryAwaitWithTimeout(infoTask, fallbackDuration)
				.ConfigureAwait(false);
			TData data;

			if (completionResult)
			{
				_eventStream.MessagingSuccessfully(ServiceName);

				// A faulted messaging task rethrows here, and InfoTcs is then not replaced.
				data = await infoTask.ConfigureAwait(false);

				Log.Info($"Info received from messaging service = {ServiceName}");
			}
			else
			{
				data = await GetFallbackAsync().ConfigureAwait(false);

				// For reference types the default fallback returns null, so without an override
				// every timeout is reported as a failure.
				if (data == null)
				{
					_eventStream.MessagingFailed(ServiceName);

					Log.Info($"Info didn't receive from service = {ServiceName}");
				}
				else
				{
					_eventStream.MessagingFallBack(ServiceName);

					Log.Info($"Info received from fallback service = {ServiceName}");
				}
			}

			// Reset on both paths so a later call does not return data that was already delivered.
			InfoTcs = new TaskCompletionSource<TData>();

			return data;
		}

		/// <summary>
		/// Subclasses override this to supply data when messaging does not answer in time.
		/// </summary>
		protected virtual Task<TData> GetFallbackAsync()
		{
			return Task.FromResult(default(TData));
		}

		protected async Task<int> GetMessagingFallBackWaitDurationAsync()
		{
			if (_messagingFallBackDuration.HasValue)
			{
				return _messagingFallBackDuration.Value;
			}

			var duration = await _configurationService.GetMessagingWaitTimeAsync();
			_messagingFallBackDuration = duration;
			return _messagingFallBackDuration.Value;
		}
	}
}
