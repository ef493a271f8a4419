/*
 * Decorates a MAAS request so that the GUID kept for its route in the request GUID manager is
 * removed after every execution, whether the inner request returned normally or threw.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class ClearGuidMaasRequest<TResult> : IMaasRequest<TResult>
	{
		private readonly IMaasRequest<TResult> _request;
		private readonly IRequestGuidManager _requestRequestGuidManager;

		public string Route => _request.Route;
		public Task<TResult> Result => _request.Result;

		public ClearGuidMaasRequest(IMaasRequest<TResult> request, IRequestGuidManager requestRequestGuidManager)
		{
			_request = request;
			_requestRequestGuidManager = requestRequestGuidManager;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			try
			{
				await _request.ExecuteAsync(dto, token);
			}
			finally
			{
				// Placed in finally so a failed attempt also drops the GUID; the next GetOrCreate
				// for this route then yields a new one.
				_requestRequestGuidManager.Clear(_request.Route);
			}
		}
	}
}
