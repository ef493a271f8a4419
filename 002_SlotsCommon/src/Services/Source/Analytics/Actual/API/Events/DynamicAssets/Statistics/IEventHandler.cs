/*
 * Contract for a disposable handler that is initialized with a provider of type T and a string id.
 */
using System;

namespace Slots.Common.Analytics
{
    public interface IEventHandler<in T> : IDisposable
    {
        void Initialize(T eventProvider, string tranFunnelId);
    }
}
