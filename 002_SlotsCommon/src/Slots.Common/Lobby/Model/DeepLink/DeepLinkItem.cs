/*
 * Abstract base with no members, so it serves only as a common type for derived deep link items.
 */
namespace Slots.Common {
    public abstract class DeepLinkItem {
    }
}
