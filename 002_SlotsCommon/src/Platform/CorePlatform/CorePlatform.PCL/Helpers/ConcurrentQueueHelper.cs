/*
 * Stores one global IConcurrentQueueProvider. Provider is null until Initialize sets it, and each
 * later call replaces it.
 */
namespace Slots.Common {
    public static class ConcurrentQueueHelper {
        public static void Initialize(IConcurrentQueueProvider provider)
        {
            Provider = provider;
        }

        public static IConcurrentQueueProvider Provider { get; private set; }
    }
}
