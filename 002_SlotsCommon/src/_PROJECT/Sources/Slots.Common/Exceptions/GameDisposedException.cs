/*
 * OperationCanceledException subtype, so handlers catching cancellation also catch this type.
 */
using System;

namespace Slots.Common.Exceptions
{
    public class GameDisposedException : OperationCanceledException
    {
        public GameDisposedException()
        {
        }
    }
}
