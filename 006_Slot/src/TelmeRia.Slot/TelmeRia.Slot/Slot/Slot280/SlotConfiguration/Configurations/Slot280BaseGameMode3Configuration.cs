/*
 * Configures base game mode 3 as a single 5x3 engine, index 6. It is built from slot 3's icons
 * file and icon ids and has no reel copiers.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280BaseGameMode3Configuration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Slot 3's regular icon ids become the engine's fake initial icons; the landed ids are
        /// passed as they are.
        /// </summary>
        public Slot280BaseGameMode3Configuration(ISlot280Slot3IconsConfig slot3IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.BaseGameMode3, new[] { 6 },
                new[] { IconModel(slot3IconsConfig.IconsFileName) },
                new[] { Icons(slot3IconsConfig.RegularIconsIds, slot3IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }
    }
}
