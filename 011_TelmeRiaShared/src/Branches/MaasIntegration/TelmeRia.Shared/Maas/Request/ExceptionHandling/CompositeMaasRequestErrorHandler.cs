/*
 * Combines several error handlers. An exception counts as supported if any handler supports it,
 * and handling goes to the first supporting handler in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
	public class CompositeMaasRequestErrorHandler : IMaasRequestErrorHandler
	{
		private readonly IList<IMaasRequestErrorHandler> _handlers;

		public CompositeMaasRequestErrorHandler(IList<IMaasRequestErrorHandler> handlers)
		{
			_handlers = handlers;
		}

		public bool IsSupportException(Exception ex)
		{
			return _handlers.Any(i => i.IsSupportException(ex));
		}

		public Action HandleAndGetFinally(Exception exception)
		{
			// First throws InvalidOperationException when no handler supports the exception; when
			// several match, only the earliest one handles it.
			var handler = _handlers.First(i => i.IsSupportException(exception));

			return handler.HandleAndGetFinally(exception);
		}
	}
}
