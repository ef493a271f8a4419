/*
 * Keeps a per-slot-id table of fast-spin settings and answers lookups from it. An unknown id falls
 * back to built-in defaults.
 */
using System.Collections.Generic;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot399.FastSpin {
    public class Slot399FastSpinConfigurationProvider : IFastSpinConfigurationProvider {
        /// <summary>
        /// Starts empty, so until `SetConfiguration` is called every lookup gets the defaults.
        /// </summary>
        private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary<int, FastSpinConfiguration>();

        /// <summary>
        /// Swaps in the given dictionary as the table; passing null makes later lookups throw.
        /// </summary>
        public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration) 
            => _configuration = configuration;
        
        /// <summary>
        /// A missing id builds a new default object on each call, so changes made to one default do
        /// not carry over to the next.
        /// </summary>
        public FastSpinConfiguration GetFastSpinConfig(int slotId) =>
            _configuration.TryGetValue(slotId, out var config) 
                ? config
                : new FastSpinConfiguration {
                    SpinSpeedMultiplier = 10, 
                    WinBoxDisplayDuration = 150, 
                    IdleAnimationInterval = 3000
                };
    }
}
