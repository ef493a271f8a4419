/*
 * Decides whether a feature is enabled from a percent, given directly or through a dynamic config
 * key.
 */
namespace Slots.Common.Config
{
    public interface ISegmentationClientController
    {
        bool IsFeatureEnabled(int percentConfig);
        bool IsFeatureEnabled(string dynConfigKeyForPercent);
        int GetClientPercent();
    }
}
