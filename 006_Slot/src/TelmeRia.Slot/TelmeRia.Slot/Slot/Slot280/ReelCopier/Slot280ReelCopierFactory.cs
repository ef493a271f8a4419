/*
 * Builds the re-spin reel copier for one transition between two game modes. A type value picks one
 * of four copier classes. Each is built with the source and target modes, the configurator, and
 * the icons config of the one slot that class serves: slot 1 for WH, slot 2 for PFTD, slot 3 for
 * AM and slot 4 for VF. The re-spin configurations call Create once per source mode they accept.
 */
using System;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins;

namespace TelmeRia.Slot.Slot.Slot280.ReelCopier
{
    /// <summary>
    /// Makes the reel copiers that the modes' configurations name, by type, for a pair of modes. The configurator is
    /// taken lazily: it is made of the configurations that ask for the copiers.
    /// </summary>
    internal class Slot280ReelCopierFactory
    {
        /// <summary>
        /// Value is first read inside Create. The configurations call Create only when their
        /// ReelCopiers list is first read, which is after they have been constructed.
        /// </summary>
        private readonly Lazy<Slot280SlotConfigurator> _slotConfigurator;
        private readonly ISlot280Slot1IconsConfig _slot1IconsConfig;
        private readonly ISlot280Slot2IconsConfig _slot2IconsConfig;
        private readonly ISlot280Slot3IconsConfig _slot3IconsConfig;
        private readonly ISlot280Slot4IconsConfig _slot4IconsConfig;

        public Slot280ReelCopierFactory(Lazy<Slot280SlotConfigurator> slotConfigurator, ISlot280Slot1IconsConfig slot1IconsConfig,
            ISlot280Slot2IconsConfig slot2IconsConfig, ISlot280Slot3IconsConfig slot3IconsConfig, ISlot280Slot4IconsConfig slot4IconsConfig)
        {
            _slotConfigurator = slotConfigurator;
            _slot1IconsConfig = slot1IconsConfig;
            _slot2IconsConfig = slot2IconsConfig;
            _slot3IconsConfig = slot3IconsConfig;
            _slot4IconsConfig = slot4IconsConfig;
        }

        /// <summary>
        /// Returns a new copier on every call and caches nothing. The configurations keep the
        /// copiers they get from here.
        /// </summary>
        public ISlot280ReelCopier Create(Slot280ReelCopierType type, Slot280GameMode fromMode, Slot280GameMode toMode)
        {
            switch (type)
            {
                case Slot280ReelCopierType.Slot280WHReSpinsReelCopier:
                    return new Slot280WHReSpinsReelCopier(fromMode, toMode, _slotConfigurator.Value, _slot1IconsConfig);
                case Slot280ReelCopierType.Slot280PFTDReSpinsReelCopier:
                    return new Slot280PFTDReSpinsReelCopier(fromMode, toMode, _slotConfigurator.Value, _slot2IconsConfig);
                case Slot280ReelCopierType.Slot280AMReSpinsReelCopier:
                    return new Slot280AMReSpinsReelCopier(fromMode, toMode, _slotConfigurator.Value, _slot3IconsConfig);
                case Slot280ReelCopierType.Slot280VFReSpinsReelCopier:
                    return new Slot280VFReSpinsReelCopier(fromMode, toMode, _slotConfigurator.Value, _slot4IconsConfig);
                // Any type value without a case here, such as a newly added enum member, throws
                // ArgumentOutOfRangeException carrying that value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, "No reel copier of this type stands in the sources");
            }
        }
    }
}
