/*
 * Sets up the Slot366 multi-engine layout. The constructor reads reel and line counts from config
 * and declares the scatter and wild icons. DefineSlotParams adds one graphics entry per engine.
 * DefineMapReels ties each engine to a region of the view and to a named game-mode condition, so
 * the engine that is active depends on the current response. Two full-view engines cover base and
 * free spins. Three single-row engines cover single respins, and six cover double respins.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot366
{
    internal class Slot366SlotParams : MultiEngineSlotParams
    {
        private readonly Slot366MainConfig _config;
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// Size is built here as (reels, lines), which is how the Size(1, 5) shapes in
        /// DefineMapReels read: one reel by five lines.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount,
            _config.ParamsConfig.LineCount);

        /// <summary>
        /// The base receives -1 for both dimensions, and the real ReelCount and LineCount are
        /// assigned from config just below.
        /// </summary>
        public Slot366SlotParams(Slot366MainConfig config,
            IConditionProvider conditionProvider) : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;

            UseGlobalProviderFactory = true;

            FooterType = FooterType.AutoPick;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;

            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            // This top-level wild list has three entries. The per-engine graphics params built in
            // GetSymbolGraphicsSlotParams list only the last two of them.
            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 1),
                new IconDescr(76, 1),
                new IconDescr(77, 1),
            };
        }

        protected override void DefineSlotParams()
        {
            // MAIN ENGINE
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
            // There are eleven entries in all: two 5x3 and nine 5x1. That matches the count of
            // eleven reel mappings added in DefineMapReels.
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
        }

        protected override void DefineMapReels()
        {
            // Conditions are looked up by name, so each string must match a condition registered
            // with the provider. Each one is then wrapped in an ActivityConditionEngineAdapter so
            // it can switch its mappings on.
            var scatActivityDetector =
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var freeSpinDetector =
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinMode");
            var fsRespinDetector =
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsSingleRespinsMode");
            var freeRespinDetector =
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsDoubleRespinsMode");

            var scatActivityAdapter = new ActivityConditionEngineAdapter(scatActivityDetector);
            var freeSpinAdapter = new ActivityConditionEngineAdapter(freeSpinDetector);
            var fsRespinAdapter = new ActivityConditionEngineAdapter(fsRespinDetector);
            var freeRespinAdapter = new ActivityConditionEngineAdapter(freeRespinDetector);

            var lowPayReelSize = TelmeRia.Shared.Utils.Pow(3, 5);
            // The two full-view mappings are identical except for their adapter. Which one applies
            // depends on whether the base-game or the free-spin condition holds.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, lowPayReelSize), scatActivityAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, lowPayReelSize), freeSpinAdapter));
            
            // Each single-respin mapping takes one row, Rectangle(0, r, 5, 1) for r = 0, 1, 2, and
            // gives it a one-reel-by-five-line engine shape. These mappings use
            // WinLinesMapping.Wrong instead of the lines mapping used by the full-view engines.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, fsRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, fsRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, fsRespinAdapter));
            // The double-respin mode reuses the same three rows at x = 0 under its own adapter. It
            // then adds three more rows starting at x = 5 below, six row engines in all.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong,freeRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, freeRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, freeRespinAdapter));
            
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, freeRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, freeRespinAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1),
                new Size(1, 5), WinLinesMapping.Wrong, freeRespinAdapter));
        }

        /// <summary>
        /// Builds the graphics params for one engine with its own reel and line counts. The icon
        /// lists are created fresh on each call, so the engines do not share list instances.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(76, 1),
                    new IconDescr(77, 1),
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
