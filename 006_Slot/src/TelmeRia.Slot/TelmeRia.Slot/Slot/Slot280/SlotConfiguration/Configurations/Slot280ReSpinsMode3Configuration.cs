/*
 * Configures re-spins mode 3 as a single 5x3 engine, index 16, built from slot 3's icons. It is
 * the target of AM copiers from the mixed base mode, base mode 3 and free spins mode 3.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280ReSpinsMode3Configuration : Slot280SlotConfiguration
    {
        public Slot280ReSpinsMode3Configuration(ISlot280Slot3IconsConfig slot3IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.ReSpinsMode3, new[] { 16 },
                new[] { IconModel(slot3IconsConfig.IconsFileName) },
                new[] { Icons(slot3IconsConfig.RegularIconsIds, slot3IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }

        /// <summary>
        /// Makes one copier per source mode, each targeting this mode. A switch from any other
        /// mode, such as free spins mode 1, finds no copier here.
        /// </summary>
        protected override IEnumerable<ISlot280ReelCopier> CreateReelCopiers(Slot280ReelCopierFactory factory)
        {
            return new[] { Slot280GameMode.BaseGameMixedMode, Slot280GameMode.BaseGameMode3, Slot280GameMode.FreeSpinsMode3 }
                .Select(fromMode => factory.Create(Slot280ReelCopierType.Slot280AMReSpinsReelCopier, fromMode, Mode));
        }
    }
}
