/*
 * Decides whether a segmented feature is on for this device. It finds the settings entry for the
 * device's platform name (case-insensitive), then requires that the segmentation controller admits
 * the configured percentage and that the app version is at least the entry's minimum.
 */
using System.Linq;

using Slots.Common.API.Model;
using Slots.Common.DeviceInfo;
using Slots.Common.Config;

namespace Slots.Common.Settings
{
    public class FeatureEarlySegmentationController
    {
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly ISegmentationClientController _segmentationClientController;
        private readonly ILantavexVersionChecker _lantavexVersionChecker;

        public FeatureEarlySegmentationController(ILantavexDeviceInfo deviceInfo,
                                                  ISegmentationClientController segmentationClientController,
                                                  ILantavexVersionChecker lantavexVersionChecker)
        {
            _deviceInfo = deviceInfo;
            _segmentationClientController = segmentationClientController;
            _lantavexVersionChecker = lantavexVersionChecker;
        }

        public bool FeatureEnabled(FeatureSegmentationSettings settings)
        {
            // Null settings, a null platform list or no matching platform all leave the feature
            // disabled.
            var platform = settings?.Platforms?.FirstOrDefault(x =>
                x.Platform?.ToLowerInvariant() == _deviceInfo.PlatformName.ToLowerInvariant());
            if (platform == null)
            {
                return false;
            }

            // Percent is cast to int, dropping any fraction, before the segmentation check.
            if (_segmentationClientController.IsFeatureEnabled((int)platform.Percent) &&
                _lantavexVersionChecker.CheckVersion(platform.MinVersion, _deviceInfo.ApplicationVersion))
            {
                return true;
            }

            return false;
        }
    }
}
