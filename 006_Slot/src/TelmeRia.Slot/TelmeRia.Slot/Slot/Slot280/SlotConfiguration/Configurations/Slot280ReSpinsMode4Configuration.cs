/*
 * Configures re-spins mode 4 as a single 5x3 engine, index 17, built from slot 4's icons. It is
 * the target of VF copiers from the mixed base mode, base mode 4 and free spins mode 4.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    internal class Slot280ReSpinsMode4Configuration : Slot280SlotConfiguration
    {
        public Slot280ReSpinsMode4Configuration(ISlot280Slot4IconsConfig slot4IconsConfig, IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
            : base(Slot280GameMode.ReSpinsMode4, new[] { 17 },
                new[] { IconModel(slot4IconsConfig.IconsFileName) },
                new[] { Icons(slot4IconsConfig.RegularIconsIds, slot4IconsConfig.LandedIconsIds) },
                conditionProvider, reelCopierFactory)
        {
        }

        /// <summary>
        /// Makes one copier per source mode, each targeting this mode. A switch from any other
        /// mode, such as base mode 2, finds no copier here.
        /// </summary>
        protected override IEnumerable<ISlot280ReelCopier> CreateReelCopiers(Slot280ReelCopierFactory factory)
        {
            return new[] { Slot280GameMode.BaseGameMixedMode, Slot280GameMode.BaseGameMode4, Slot280GameMode.FreeSpinsMode4 }
                .Select(fromMode => factory.Create(Slot280ReelCopierType.Slot280VFReSpinsReelCopier, fromMode, Mode));
        }
    }
}
