/*
 * Accepts any OperationCanceledException, including TaskCanceledException, and handles it by doing
 * nothing and returning no follow-up action.
 */
using System;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
	public class OperationCanceledExceptionHandler : IMaasRequestErrorHandler
	{
		public bool IsSupportException(Exception ex)
		{
			return ex is OperationCanceledException;
		}

		public Action HandleAndGetFinally(Exception exception)
		{
			return null;
		}
	}
}
