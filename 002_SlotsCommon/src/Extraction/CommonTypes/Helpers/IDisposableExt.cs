/*
 * Disposal state for objects that announce, through the Disposing event, that they are being
 * disposed.
 */
using System;

namespace Slots.Common.Helpers {
    public interface IDisposableExt {
        event Action Disposing;
        bool IsDisposed { get; }
    }
}
