/*
 * Configures the base game's mixed mode with four 5x3 engines, indexes 0 to 3, one per base slot.
 * Each engine is built from its own slot's icons file and icon ids. The mode has no giant reel and
 * no reel copiers of its own.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280BaseGameMixedModeConfiguration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Entries at the same position in the engine index, icon model and icons arrays describe
        /// one engine: slot 1 at position 0 through slot 4 at position 3. Each slot's regular icon
        /// ids are passed as the fake initial icons.
        /// </summary>
        public Slot280BaseGameMixedModeConfiguration(ISlot280Slot1IconsConfig slot1IconsConfig, ISlot280Slot2IconsConfig slot2IconsConfig, ISlot280Slot3IconsConfig slot3IconsConfig, ISlot280Slot4IconsConfig slot4IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.BaseGameMixedMode, new[] { 0, 1, 2, 3 },
                new[] { IconModel(slot1IconsConfig.IconsFileName), IconModel(slot2IconsConfig.IconsFileName), IconModel(slot3IconsConfig.IconsFileName), IconModel(slot4IconsConfig.IconsFileName) },
                new[] { Icons(slot1IconsConfig.RegularIconsIds, slot1IconsConfig.LandedIconsIds), Icons(slot2IconsConfig.RegularIconsIds, slot2IconsConfig.LandedIconsIds), Icons(slot3IconsConfig.RegularIconsIds, slot3IconsConfig.LandedIconsIds), Icons(slot4IconsConfig.RegularIconsIds, slot4IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }
    }
}
