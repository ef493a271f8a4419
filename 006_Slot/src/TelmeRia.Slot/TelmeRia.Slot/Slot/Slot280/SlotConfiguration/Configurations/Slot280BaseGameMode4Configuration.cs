/*
 * Configures base game mode 4 as a single 5x3 engine, index 7. It is built from slot 4's icons
 * file and icon ids and has no reel copiers.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280BaseGameMode4Configuration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Slot 4's regular icon ids become the engine's fake initial icons; the landed ids are
        /// passed as they are.
        /// </summary>
        public Slot280BaseGameMode4Configuration(ISlot280Slot4IconsConfig slot4IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.BaseGameMode4, new[] { 7 },
                new[] { IconModel(slot4IconsConfig.IconsFileName) },
                new[] { Icons(slot4IconsConfig.RegularIconsIds, slot4IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }
    }
}
