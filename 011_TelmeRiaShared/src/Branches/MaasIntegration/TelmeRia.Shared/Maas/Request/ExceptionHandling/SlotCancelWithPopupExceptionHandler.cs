/*
 * Handles exceptions of type TException by reporting them and then signalling a crash. It builds
 * one message from the current slot id, the exception type and the exception message, and records
 * it as a feature error event. It also writes that message to the error log before sending
 * SlotCrashed, and it returns no follow-up action.
 */
using System;
using Slots.Common;
using TelmeRia.Shared.Slot;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common.Analytics.EventStreaming;
using XLog;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
	public class SlotCancelWithPopupExceptionHandler<TException> : IMaasRequestErrorHandler where TException : Exception
	{
		/// <summary>
		/// nameof drops the type argument, so every closed generic form of this handler shares one
		/// logger name.
		/// </summary>
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotCancelWithPopupExceptionHandler<TException>));

		private readonly ICurrentSlotIdStorage _slotIdStorage;
		private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;
		private readonly IEventAggregator _eventAggregator;

		public SlotCancelWithPopupExceptionHandler(IEventAggregator eventAggregator, 
			ICurrentSlotIdStorage slotIdStorage, IFeaturesErrorsEventStream featuresErrorsEventStream)
		{
			_eventAggregator = eventAggregator;
			_slotIdStorage = slotIdStorage;
			_featuresErrorsEventStream = featuresErrorsEventStream;
		}

		public bool IsSupportException(Exception ex)
		{
			return ex is TException;
		}

		public Action HandleAndGetFinally(Exception ex)
		{
			// Example: slot id 42 and a TimeoutException with message "x" give "Unhandled
			// exception in 42, type: System.TimeoutException, message: x".
			var message = $"Unhandled exception in {_slotIdStorage.CurrentSlotId}, type: {ex.GetType()}, message: {ex.Message}";
			_featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.Exceptions, message,
				_slotIdStorage.CurrentSlotId.ToString());
			Log.Error(message, ex);

			// Sent last, after the error has been recorded in both the event stream and the log.
			_eventAggregator.SendMessage<SlotCrashed>();
			return null;
		}
	}
}
