/*
 * Configures the giant-reel variant of re-spins mode 2 as a single engine, index 15, using slot
 * 2's icons. It is reachable by a PFTD copier only from free spins mode 2.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280ReSpinsMode2GiantReelConfiguration : Slot280SlotConfiguration
    {
        public Slot280ReSpinsMode2GiantReelConfiguration(ISlot280Slot2IconsConfig slot2IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.ReSpinsMode2GiantReel, new[] { 15 },
                new[] { IconModel(slot2IconsConfig.IconsFileName) },
                new[] { Icons(slot2IconsConfig.RegularIconsIds, slot2IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }

        /// <summary>
        /// The only engine, position 0, is 1x1. Its mapping puts it on the view cell at column 1,
        /// row 0.
        /// </summary>
        protected override bool IsGiantReel(int slotIndex) => slotIndex == 0;

        /// <summary>
        /// A single copier, for the switch from FreeSpinsMode2. Base game modes have no copier into
        /// this mode.
        /// </summary>
        protected override IEnumerable<ISlot280ReelCopier> CreateReelCopiers(Slot280ReelCopierFactory factory)
        {
            return new[] { Slot280GameMode.FreeSpinsMode2 }
                .Select(fromMode => factory.Create(Slot280ReelCopierType.Slot280PFTDReSpinsReelCopier, fromMode, Mode));
        }
    }
}
