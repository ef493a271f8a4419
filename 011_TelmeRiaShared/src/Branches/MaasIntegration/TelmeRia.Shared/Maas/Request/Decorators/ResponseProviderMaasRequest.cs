/*
 * Decorates a MAAS request so that each successful result is pushed into a writable response
 * provider after the inner request executes. Route and Result are forwarded, and TResult must be a
 * reference type.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class ResponseProviderMaasRequest<TResult> : IMaasRequest<TResult> where TResult : class
	{
		private readonly IMaasRequest<TResult> _innerRequest;
		private readonly IWritableResponseProvider<TResult> _responseProvider;

		public string Route => _innerRequest.Route;
		public Task<TResult> Result => _innerRequest.Result;

		public ResponseProviderMaasRequest(IMaasRequest<TResult> innerRequest,
			IWritableResponseProvider<TResult> responseProvider)
		{
			_innerRequest = innerRequest;
			_responseProvider = responseProvider;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			await _innerRequest.ExecuteAsync(dto, token);

			var result = await _innerRequest.Result;

			// Reached only when the inner Result completed successfully; a failed or canceled
			// request pushes nothing into the provider.
			_responseProvider.PushNext(result);
		}
	}
}
