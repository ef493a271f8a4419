/*
 * Holds one process-wide IGCHandleProvider. Provider stays null until Initialize assigns it.
 */
namespace Slots.Common {
    public static class GCHandleHelper {
        public static void Initialize(IGCHandleProvider provider)
        {
            Provider = provider;
        }

        public static IGCHandleProvider Provider { get; private set; }
    }
}
