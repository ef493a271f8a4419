/*
 * Declares a disposable service contract with start and resume operations.
 */
using System;

namespace Slots.Common.Messaging.Fallback
{
    public interface ILantavexMessagingFallbackService : IDisposable
    {
        void Start();
        void Resume();
    }
}
