/*
 * Configures base game mode 2 as a single 5x3 engine, index 5. It is built from slot 2's icons
 * file and icon ids and has no reel copiers.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280BaseGameMode2Configuration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Slot 2's regular icon ids become the engine's fake initial icons; the landed ids are
        /// passed as they are.
        /// </summary>
        public Slot280BaseGameMode2Configuration(ISlot280Slot2IconsConfig slot2IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.BaseGameMode2, new[] { 5 },
                new[] { IconModel(slot2IconsConfig.IconsFileName) },
                new[] { Icons(slot2IconsConfig.RegularIconsIds, slot2IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }
    }
}
