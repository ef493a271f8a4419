/*
 * Holds a slot-id keyed map of fast-spin settings and returns the entry for a slot or, when the
 * slot is absent, a new default object.
 */
using System.Collections.Generic;

namespace Slots.Common.FastSpin.Configuration
{
    public class FastSpinConfigurationProvider : IFastSpinConfigurationProvider
    {
        private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary<int, FastSpinConfiguration>();

        public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration)
        {
            // Replaces the whole map and keeps the caller's dictionary instance, so later changes
            // to it are seen by lookups.
            _configuration = configuration;
        }

        public FastSpinConfiguration GetFastSpinConfig(int slotId)
        {
            if (_configuration.TryGetValue(slotId, out var fastSpinConfig)) return fastSpinConfig;
            
            // Each miss builds a fresh object, so changing it affects no other slot: multiplier 4,
            // win box 150, idle interval 3000.
            return new FastSpinConfiguration
            {
                SpinSpeedMultiplier = 4, 
                WinBoxDisplayDuration = 150, 
                IdleAnimationInterval = 3000
            };
        }
    }
}
