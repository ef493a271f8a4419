/*
 * Stores one global IConcurrentDictionaryProvider. Provider remains null until Initialize assigns
 * it, and each later call overwrites it.
 */
namespace Slots.Common {
    public static class ConcurrentDictionaryHelper {
        public static void Initialize(IConcurrentDictionaryProvider provider)
        {
            Provider = provider;
        }

        public static IConcurrentDictionaryProvider Provider { get; private set; }
    }
}
