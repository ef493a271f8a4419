/*
 * Wraps another MAAS request so that, once the inner request has executed and its result task has
 * completed, the result goes to the adapter service's spin adaptation. Route and Result are
 * forwarded unchanged from the inner request.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class AdaptOldSpinMaasRequest<TResponse> : IMaasRequest<TResponse>
	{
		private readonly IMaasRequest<TResponse> _request;
		private readonly IMaasResponseAdapterService _adapterService;

		public string Route => _request.Route;

		public Task<TResponse> Result => _request.Result;

		public AdaptOldSpinMaasRequest(IMaasRequest<TResponse> request, IMaasResponseAdapterService adapterService)
		{
			_request = request;
			_adapterService = adapterService;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			await _request.ExecuteAsync(dto, token);

			var result = await _request.Result;

			// Reached only when the inner Result completed successfully; a faulted or canceled
			// result throws at the await above, so adaptation is skipped and the exception
			// propagates.
			_adapterService.AdaptSpin(result);
		}
	}
}
