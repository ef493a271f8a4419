/*
 * Separate OperationCanceledException subtype that callers can catch apart from other
 * cancellations.
 */
using System;

namespace Slots.Common.Network
{
    public class RetryingCanceledException : OperationCanceledException
    {
    }
}
