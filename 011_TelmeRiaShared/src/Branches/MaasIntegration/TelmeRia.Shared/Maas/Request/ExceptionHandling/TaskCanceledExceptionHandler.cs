/*
 * Accepts TaskCanceledException and its subclasses, and handles them by doing nothing and
 * returning no follow-up action.
 */
using System;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
	public class TaskCanceledExceptionHandler : IMaasRequestErrorHandler
	{
		public bool IsSupportException(Exception ex)
		{
			return ex is TaskCanceledException;
		}

		public Action HandleAndGetFinally(Exception exception)
		{
			return null;
		}
	}
}
