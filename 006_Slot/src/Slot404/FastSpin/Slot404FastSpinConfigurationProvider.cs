/*
 * Fast-spin configuration source keyed by slot ID, with a fixed fallback for unknown slots.
 * SetConfiguration replaces the whole map, and GetFastSpinConfig reads from it.
 */
using System.Collections.Generic;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot404.FastSpin
{
    public class Slot404FastSpinConfigurationProvider : IFastSpinConfigurationProvider
    {
        /// <summary>
        /// Stores the caller's dictionary reference itself, so later changes to that dictionary are
        /// visible here. Passing null makes later lookups throw a NullReferenceException.
        /// </summary>
        public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration)
        {
            _configuration = configuration;
        }

        public FastSpinConfiguration GetFastSpinConfig(int slotId)
        {
            // A slot ID missing from the map gets a new instance on each call, with speed
            // multiplier 10, win-box duration 150 and idle interval 3000.
            return _configuration.TryGetValue(slotId, out var fastSpinConfiguration) ? fastSpinConfiguration : new FastSpinConfiguration
            {
                SpinSpeedMultiplier = 10,
                WinBoxDisplayDuration = 150,
                IdleAnimationInterval = 3000
            };
        }
        
        private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary <int, FastSpinConfiguration>();
    }
}
