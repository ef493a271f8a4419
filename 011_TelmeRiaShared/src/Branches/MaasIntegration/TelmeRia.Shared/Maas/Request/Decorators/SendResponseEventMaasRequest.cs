/*
 * Decorates a MAAS request by publishing a MaasResponseReceived event that carries the result
 * through the event aggregator once the inner request has executed and its result task has
 * completed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Events;
using Slots.Common;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class SendResponseEventMaasRequest<T> : IMaasRequest<T>
	{
		private readonly IMaasRequest<T> _request;
		private readonly IEventAggregator _eventAggregator;

		public string Route => _request.Route;
		public Task<T> Result => _request.Result;

		public SendResponseEventMaasRequest(IMaasRequest<T> request, IEventAggregator eventAggregator)
		{
			_request = request;
			_eventAggregator = eventAggregator;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			await _request.ExecuteAsync(dto, token);

			var result = await _request.Result;

			// Not sent when the result task faulted or was canceled, since the await above throws
			// first.
			_eventAggregator.SendMessage(new MaasEvents.MaasResponseReceived<T>(result));
		}
	}
}
