/*
 * Configures free spins mode 1 as a single 5x3 engine, index 8. It is built from slot 1's icons
 * file and icon ids and has no reel copiers.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280FreeSpinsMode1Configuration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Slot 1's regular icon ids become the engine's fake initial icons; the landed ids are
        /// passed as they are.
        /// </summary>
        public Slot280FreeSpinsMode1Configuration(ISlot280Slot1IconsConfig slot1IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.FreeSpinsMode1, new[] { 8 },
                new[] { IconModel(slot1IconsConfig.IconsFileName) },
                new[] { Icons(slot1IconsConfig.RegularIconsIds, slot1IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }
    }
}
