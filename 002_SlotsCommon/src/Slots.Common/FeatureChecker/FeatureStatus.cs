/*
 * Feature on/off state; Disable is 0, so a default value reads as disabled.
 */
namespace Slots.Common.FeatureChecker
{
    public enum FeatureStatus
    {
        Disable,
        Enable
    }
}
