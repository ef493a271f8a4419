/*
 * Disposes a lazy value only if it was already created, so disposing never forces creation.
 */
using System;

namespace Slots.Common
{
    public static class LazyExtension
    {
        public static void DisposeLazy<T>(this Lazy<T> sceneItem) where T : IDisposable
        {
            if (sceneItem.IsValueCreated)
            {
                sceneItem.Value.Dispose();
            }
        }
    }
}
