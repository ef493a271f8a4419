/*
 * Looks up the configuration of one game mode in the configurator's list of configurations.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration
{
    /// <summary>The configuration of a game mode of slot 280, out of the configurator's.</summary>
    internal class Slot280SlotConfigurationProvider
    {
        private readonly Slot280SlotConfigurator _slotConfigurator;

        public Slot280SlotConfigurationProvider(Slot280SlotConfigurator slotConfigurator)
        {
            _slotConfigurator = slotConfigurator;
        }

        public ISlot280SlotConfiguration GetConfiguration(Slot280GameMode mode)
        {
            // First throws InvalidOperationException if no configuration has the mode. If two
            // configurations have it, the one listed first wins.
            return _slotConfigurator.SlotConfigurations.First(x => x.Mode == mode);
        }
    }
}
