/*
 * Configures free spins mode 3 as a single 5x3 engine, index 11, built from slot 3's icons. It
 * replaces the default icon enumerator with the one from slot 175.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot175;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280FreeSpinsMode3Configuration : Slot280SlotConfiguration
    {
        /// <summary>
        /// Slot 3's regular icon ids become the engine's fake initial icons. There is no giant
        /// reel, so the engine is 5x3.
        /// </summary>
        public Slot280FreeSpinsMode3Configuration(ISlot280Slot3IconsConfig slot3IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.FreeSpinsMode3, new[] { 11 },
                new[] { IconModel(slot3IconsConfig.IconsFileName) },
                new[] { Icons(slot3IconsConfig.RegularIconsIds, slot3IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }

        // All Mine's free spins nudge their reels (Slot280IconOperationsComponent): an enumerator that moves its icons
        protected override IIconEnumerator CreateIconEnumerator(IGraphicsSlotParams engineParams)
        {
            // This runs inside the base constructor, sized from the params built just before it: 5
            // reels by 3 lines here.
            return new Slot175IconEnumerator(engineParams.ReelCount, engineParams.LineCount);
        }
    }
}
