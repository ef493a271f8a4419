/*
 * Returns fast spin settings per slot id from a replaceable dictionary, with a fixed fallback for
 * unknown ids.
 */
using System.Collections.Generic;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot384.FastSpin
{
    public class Slot384FastSpinConfigurationProvider : IFastSpinConfigurationProvider
    {
        private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary<int, FastSpinConfiguration>();
        
        public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration)
        {
            // The passed dictionary is stored as is; a null one makes GetFastSpinConfig throw.
            _configuration = configuration;
        }

        public FastSpinConfiguration GetFastSpinConfig(int slotId)
        {
            if (!_configuration.TryGetValue(slotId, out var specificConfig))
            {
                // A new fallback object is built on each miss, so changing it affects no other
                // caller.
                return new FastSpinConfiguration
                {
                    SpinSpeedMultiplier = 4,
                    WinBoxDisplayDuration = 150,
                    IdleAnimationInterval = 3000
                };
            }

            return specificConfig;
        }
    }
}
