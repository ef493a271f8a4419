/*
 * Describes a reel layout with several engines: one main engine covering the whole view, and one
 * single-cell engine for each re-spin cell. Reel and line counts come from the main config.
 * DefineMapReels adds the main mapping first and then one mapping per re-spin cell.
 * DefineSlotParams adds graphics params in the same order: one 5×5 entry, then one 1×1 entry per
 * cell. Both lists therefore end up with the same number of entries, in matching order.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Icons;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot367
{
    internal class Slot367SlotParams : MultiEngineSlotParams
    {
        private readonly Slot367MainConfig _config;
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

        public Slot367SlotParams(Slot367MainConfig config, IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider) : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.SpinStop;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            // Only the first configured free-spins icon and the first wild icon are registered. An
            // empty icon list makes the [0] index throw.
            ScatterIcons = new List<IconDescr> { new IconDescr(_config.Icons.FreeSpinsIcons[0], 1) };
            WildIcons = new List<IconDescr> { new IconDescr(_config.Icons.WildIcons[0], 1) };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            // This one adapter, built from the IsReSpins condition, is shared by every re-spin
            // cell mapping created below.
            var reSpinsDetector = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins"));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                WinLinesMapping.Wrong, new AlwaysActiveEngineDetector()));

            for (var reel = 0; reel < _config.RespinReelsHeight.Count; reel++)
            {
                for (var line = 0; line < _config.RespinReelsHeight[reel]; line++)
                {
                    ReelMappings.Add(CreateMapping(reel + 1, line, reSpinsDetector));
                }
            }
        }

        /// <summary>
        /// Every engine gets the same icon enumerator type, sized by that engine's column and row
        /// counts.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot367IconEnumerator(_config, slotColumns, slotRows, _conditionProvider, _responseProvider);
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(5, 5));

            // One 1×1 param per re-spin cell. For example, heights [3, 4] sum to 7, which adds
            // seven entries after the 5×5 one.
            var respinCellsCount = _config.RespinReelsHeight.Sum();
            for (var i = 0; i < respinCellsCount; i++)
            {
                Params.Add(GetSymbolGraphicsSlotParams(1, 1));
            }
        }

        /// <summary>
        /// Maps a single view cell at (reel, line) onto a 1×1 engine that uses the given detector.
        /// </summary>
        private MultiEngineReelMapping CreateMapping(int reel, int line, ActivityConditionEngineAdapter detector)
        {
            return new MultiEngineReelMapping(new Rectangle(reel, line, 1, 1), new Size(1, 1),
                WinLinesMapping.Wrong, detector);
        }

        /// <summary>
        /// Uses the same resource convention, global provider flag and footer type as the slot
        /// itself; only the reel and line counts differ.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new SymbolIconsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                UseGlobalProviderFactory = true,
                FooterType = FooterType.SpinStop,
                ReelCount = reelCount,
                LineCount = lineCount
            };
        }
    }
}
