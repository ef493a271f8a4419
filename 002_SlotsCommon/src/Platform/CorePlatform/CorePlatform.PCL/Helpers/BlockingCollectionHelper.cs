/*
 * Stores one global IBlockingCollectionProvider. Provider is null until Initialize sets it, and
 * each later call replaces it.
 */
namespace Slots.Common {
    public static class BlockingCollectionHelper {
        public static void Initialize(IBlockingCollectionProvider provider)
        {
            Provider = provider;
        }

        public static IBlockingCollectionProvider Provider { get; private set; }
    }
}
