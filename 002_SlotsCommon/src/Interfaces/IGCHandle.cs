/*
 * Wraps pinned garbage-collector handles: the provider pins an object, the handle exposes its
 * address, and Free releases it.
 */
using System;

namespace Slots.Common
{
    public interface IGCHandle
    {
        IntPtr AddrOfPinnedObject();
        void Free();

        bool IsAllocated { get; }
    }

    public interface IGCHandleProvider
    {
        IGCHandle AllocGCHandlePinned(object obj);
    }
}
