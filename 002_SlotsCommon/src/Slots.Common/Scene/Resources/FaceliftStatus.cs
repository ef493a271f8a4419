/*
 * Facelift readiness states; Unknown is 0 and therefore the default.
 */
namespace Slots.Common.Scene.Resources
{
    public enum FaceliftStatus
    {
        Unknown,
        FeatureCheckerNotInitialized,
        AssetsNotReady,
        FeatureDisabled,
        Ready
    }
}
