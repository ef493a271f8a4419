/*
 * Handles exceptions of type TException by sending a SlotCanceled message through the event
 * aggregator, and returns no follow-up action.
 */
using System;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
	public class SlotCancelExceptionHandler<TException> : IMaasRequestErrorHandler where TException : Exception
	{
		private readonly IEventAggregator _eventAggregator;

		public SlotCancelExceptionHandler(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public bool IsSupportException(Exception ex)
		{
			// Subclasses of TException also match, because the is test checks assignability.
			return ex is TException;
		}

		public Action HandleAndGetFinally(Exception exception)
		{
			_eventAggregator.SendMessage<SlotCanceled>();

			return null;
		}
	}
}
