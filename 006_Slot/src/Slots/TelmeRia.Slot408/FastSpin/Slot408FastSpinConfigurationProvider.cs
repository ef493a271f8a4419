/*
 * Returns fast-spin settings per slot id from a dictionary that SetConfiguration swaps out as a
 * whole. Ids without an entry get defaults: speed multiplier 4, win box display 250 and idle
 * animation interval 3000.
 */
using System.Collections.Generic;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot408.FastSpin
{
    public class Slot408FastSpinConfigurationProvider : IFastSpinConfigurationProvider
    {
        private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary<int, FastSpinConfiguration>();

        public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration)
        {
            _configuration = configuration;
        }

        public FastSpinConfiguration GetFastSpinConfig(int slotId)
        {
            if (!_configuration.TryGetValue(slotId, out var value))
            {
                // A new object per miss, so a caller editing it changes no other caller's
                // settings.
                return new FastSpinConfiguration
                {
                    SpinSpeedMultiplier = 4,
                    WinBoxDisplayDuration = 250,
                    IdleAnimationInterval = 3000
                };
            }

            return value;
        }
    }
}
