/*
 * Assigns each client a stable bucket from 0 to 99, stored in consistent key-value storage on
 * first use. A feature is enabled when that bucket is below a configured percentage.
 */
using System;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Config
{
    public class SegmentationClientController : ISegmentationClientController
    {
        private const string SegmentationKey = "SegmentationClientPercent";
        
        private readonly IConsistentKeyValueStorage _keyValueStorage;
        private readonly IDynamicConfig _dynamicConfig;

        public SegmentationClientController(IConsistentKeyValueStorage keyValueStorage, IDynamicConfig dynamicConfig)
        {
            _keyValueStorage = keyValueStorage;
            _dynamicConfig = dynamicConfig;
        }
        
        public bool IsFeatureEnabled(int percentConfig)
        {
            // The comparison is strict: percent 0 enables no bucket, 100 enables every bucket, and
            // 30 enables buckets 0 through 29.
            return GetClientPercent() < percentConfig;
        }

        public bool IsFeatureEnabled(string dynConfigKeyForPercent)
        {
            // A missing key yields 0 from GetValueSafe, which disables the feature.
            var percentConfig = (int) _dynamicConfig.GetValueSafe<long>(dynConfigKeyForPercent);
            return IsFeatureEnabled(percentConfig);
        }

        public int GetClientPercent()
        {
            int segmentationClientPercent;
            if (_keyValueStorage.Contains(SegmentationKey))
            {
                // An unparsable stored value leaves the bucket at 0, and that value is not
                // rewritten.
                int.TryParse(_keyValueStorage.Get(SegmentationKey), out segmentationClientPercent);
            }
            else
            {
                // A Guid hash modulo 100 lies between -99 and 99, and Math.Abs folds it into 0 to
                // 99; for example, a hash of -1234 gives -34, then 34.
                segmentationClientPercent = Math.Abs(Guid.NewGuid().GetHashCode() % 100);
                _keyValueStorage.Set(SegmentationKey, segmentationClientPercent.ToString());
            }

            return segmentationClientPercent;
        }
    }
}
