/*
 * Decorates a MAAS request so that, after execution, the response's next route is pushed to the
 * request route service. The result must implement IRouteResponse; any other result type makes
 * ExecuteAsync throw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class SetNextRouteMaasRequest<T> : IMaasRequest<T>
	{
		private readonly IMaasRequest<T> _innerRequest;
		private readonly IRequestRouteService _routeService;

		public string Route => _innerRequest.Route;
		public Task<T> Result => _innerRequest.Result;

		public SetNextRouteMaasRequest(IMaasRequest<T> innerRequest,
			IRequestRouteService routeService)
		{
			_innerRequest = innerRequest;
			_routeService = routeService;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			await _innerRequest.ExecuteAsync(dto, token);

			// The type test runs on the awaited value, so a null result also fails it and lands in
			// the exception branch. Example: a response type without IRouteResponse throws here
			// even though the request itself succeeded.
			if (await _innerRequest.Result is IRouteResponse response)
			{
				_routeService.PushNext(response.NextRoute);
			}
			else
			{
				throw new InvalidOperationException(
					$"automatic next route setting is not supported by this response type {typeof(T).Name}");
			}
		}
	}
}
