/*
 * Decorates a MAAS request by catching any exception from its execution and passing it to an error
 * handler. The handler may return a follow-up action, which runs afterwards; the caught exception
 * is not rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Request.ExceptionHandling;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
	public class ExceptionHandlerMaasRequest<T> : IMaasRequest<T>
	{
		private readonly IMaasRequest<T> _request;
		private readonly IMaasRequestErrorHandler _handler;

		public Task<T> Result => _request.Result;
		public string Route => _request.Route;

		public ExceptionHandlerMaasRequest(IMaasRequest<T> request, IMaasRequestErrorHandler handler)
		{
			_request = request;
			_handler = handler;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			// Stays null when execution succeeds, so the finally block then does nothing.
			Action finallyAction = null;

			try
			{
				await _request.ExecuteAsync(dto, token);
			}
			catch (Exception ex)
			{
				// If the handler itself throws, finallyAction stays null and that new exception
				// escapes ExecuteAsync.
				finallyAction = _handler.HandleAndGetFinally(ex);
			}
			finally
			{
				finallyAction?.Invoke();
			}
		}
	}
}
