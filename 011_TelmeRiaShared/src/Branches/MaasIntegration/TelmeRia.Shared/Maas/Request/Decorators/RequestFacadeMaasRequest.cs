/*
 * Decorates a MAAS request by running it through the slot request facade's repeat-while-fails
 * call. Each attempt executes the inner request and then awaits its result, so a faulted result
 * counts as a failed attempt just like a thrown exception.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Machines;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class RequestFacadeMaasRequest<TResult> : IMaasRequest<TResult>
	{
		private readonly ISlotRequestFacade _requestFacade;
		private readonly IMaasRequest<TResult> _request;

		public Task<TResult> Result => _request.Result;
		public string Route => _request.Route;

		public RequestFacadeMaasRequest(ISlotRequestFacade requestFacade, IMaasRequest<TResult> request)
		{
			_requestFacade = requestFacade;
			_request = request;
		}

		public Task ExecuteAsync(object dto, CancellationToken token)
		{
			// A lambda is passed so the facade can start the inner request anew for every attempt
			// it makes.
			return _requestFacade.CallAndRepeatWhileFails(() => ExecuteInternalAsync(dto, token), token);
		}

		private async Task<TResult> ExecuteInternalAsync(object dto, CancellationToken token)
		{
			await _request.ExecuteAsync(dto, token);

			// Awaiting Result rethrows a fault or cancellation that the inner ExecuteAsync may
			// have caught and stored instead of throwing.
			return await _request.Result;
		}
	}
}
