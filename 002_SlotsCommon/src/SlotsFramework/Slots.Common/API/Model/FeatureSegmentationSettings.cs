/*
 * Per-platform rollout settings: for each platform, a minimum version string and a percent value
 * stored as a short.
 */
namespace Slots.Common.API.Model
{
    public class FeatureSegmentationSettings
    {
        public PlatformSetting[] Platforms { get; set; }

        public class PlatformSetting
        {
            public string MinVersion { get; set; }
            public string Platform { get; set; }
            public short Percent { get; set; }
        }
    }
}
