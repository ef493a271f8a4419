using System;
using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The client found its own data inconsistent (the device's payment methods disagree, a rotation went wrong):
    /// an error worth reporting to analytics.
    /// </summary>
    public class AnalyticException : AppException
    {
        public AnalyticException(string message) : base(message)
        {
        }

        public AnalyticException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
