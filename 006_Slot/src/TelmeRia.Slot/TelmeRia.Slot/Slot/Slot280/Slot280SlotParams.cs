/*
 * Supplies the multi-engine slot base with one params entry, reel mapping and icon enumerator per
 * engine, all taken from the game mode configurations. Engines are put in ascending engine index
 * order. The view reels are one 5x3 grid.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280
{
    /// <summary>
    /// The slot params of slot 280: each engine's params, reel mapping and icon enumerator, as the game modes'
    /// configurations name them, in the order of the engines' indexes; the view reels are one 5x3 slot's.
    /// </summary>
    internal class Slot280SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// One entry per engine: the engine index, the configuration that owns it, and its position
        /// within that configuration's lists.
        /// </summary>
        private readonly IReadOnlyList<(int EngineIndex, ISlot280SlotConfiguration Config, int SlotIndex)> _engines;

        protected override Size ViewReelsSize => new Size(Slot280SlotConfiguration.ReelCount, Slot280SlotConfiguration.LineCount);

        public Slot280SlotParams(IEnumerable<ISlot280SlotConfiguration> slotConfigurations)
            : base(-1, -1)
        {
            // Position i indexes the per-configuration Params, ReelMappings and IconEnumerators
            // lists. For example, FreeSpinsMode2's engines 9 and 10 get SlotIndex 0 and 1. Sorting
            // lines list position up with engine index when the indexes run from 0 without gaps.
            _engines = slotConfigurations
                .SelectMany(config => config.EngineIndexes.Select((engineIndex, i) => (EngineIndex: engineIndex, Config: config, SlotIndex: i)))
                .OrderBy(x => x.EngineIndex)
                .ToList();
            FooterType = FooterType.WinFieldsAndAutoSpins;
            UseGlobalProviderFactory = true;
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }

        protected override void DefineSlotParams()
        {
            // Appended in the sorted engine order, so Params and ReelMappings stay aligned entry
            // by entry.
            Params.AddRange(_engines.Select(x => x.Config.Params[x.SlotIndex]));
        }

        protected override void DefineMapReels()
        {
            ReelMappings.AddRange(_engines.Select(x => x.Config.ReelMappings[x.SlotIndex]));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Looks up the engine by list position. This yields the engine with that index because
            // the shown indexes are contiguous from 0.
            var engine = _engines[engineIndex];
            return engine.Config.IconEnumerators[engine.SlotIndex];
        }
    }
}
