/*
 * Configures re-spins mode 1 as a single 5x3 engine, index 13, built from slot 1's icons. It is
 * the target of three WH copiers: one each from the mixed base mode, base mode 1 and free spins
 * mode 1.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280ReSpinsMode1Configuration : Slot280SlotConfiguration
    {
        public Slot280ReSpinsMode1Configuration(ISlot280Slot1IconsConfig slot1IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.ReSpinsMode1, new[] { 13 },
                new[] { IconModel(slot1IconsConfig.IconsFileName) },
                new[] { Icons(slot1IconsConfig.RegularIconsIds, slot1IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }

        /// <summary>
        /// Makes one copier per source mode, each targeting this mode. For example, a switch from
        /// FreeSpinsMode1 to ReSpinsMode1 finds the third copier. Any other source mode finds none
        /// here.
        /// </summary>
        protected override IEnumerable<ISlot280ReelCopier> CreateReelCopiers(Slot280ReelCopierFactory factory)
        {
            return new[] { Slot280GameMode.BaseGameMixedMode, Slot280GameMode.BaseGameMode1, Slot280GameMode.FreeSpinsMode1 }
                .Select(fromMode => factory.Create(Slot280ReelCopierType.Slot280WHReSpinsReelCopier, fromMode, Mode));
        }
    }
}
