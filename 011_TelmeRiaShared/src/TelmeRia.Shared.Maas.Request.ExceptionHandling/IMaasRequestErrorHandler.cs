/*
 * Splits error handling in two: a bool check, IsSupportException, and a handler that returns an
 * Action for the caller to run afterwards.
 */
using System;

namespace TelmeRia.Shared.Maas.Request.ExceptionHandling
{
    public interface IMaasRequestErrorHandler
    {
        bool IsSupportException(Exception ex);

        Action HandleAndGetFinally(Exception exception);
    }
}
