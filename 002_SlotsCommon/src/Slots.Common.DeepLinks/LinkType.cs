/*
 * Tells an immediate deep link apart from a deferred one.
 */
namespace Slots.Common.DeepLinks
{
    public enum LinkType
    {
        DeepLink,
        DeferredDeepLink
    }
}
