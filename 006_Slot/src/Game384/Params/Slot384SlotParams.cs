/*
 * Describes the board layout of a multi-engine slot: five engines, each a 5-column grid whose row
 * count grows from 3 (base game and first free-spins engine) to 4, 5 and 6. The constructor copies
 * reel and line counts and the scatter and wild icon ids from config. DefineSlotParams adds one
 * graphics entry per engine, and DefineMapReels adds the matching reel mappings in the same order.
 * Each mapping is active only while its detector agrees: the base-game condition alone, or the
 * free-spins condition combined with the engine list of the current free-spins mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot384
{
    class Slot384SlotParams : MultiEngineSlotParams
    {
        private readonly Slot384MainConfig _config;
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// Read through Value only inside the detector built in DefineMapReels, so the provider is
        /// first resolved when a free-spins mapping is checked, not when these params are built.
        /// </summary>
        private readonly Lazy<ISlot384FreeSpinModeProvider> _freeSpinModeProvider;

        /// <summary>
        /// Columns by rows from config; the base mapping and the first free-spins mapping both use
        /// this size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

        public Slot384SlotParams(Slot384MainConfig config, IConditionProvider conditionProvider, Lazy<ISlot384FreeSpinModeProvider> freeSpinModeProvider)
            : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            _freeSpinModeProvider = freeSpinModeProvider;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.Shared;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            // Icon 14 is a scatter here but not in the per-engine graphics params built by
            // GetSymbolGraphicsSlotParams, which list only icon 1.
            ScatterIcons = new List<IconDescr>() { new IconDescr(1, 1), new IconDescr(14, 1) };
            WildIcons = new List<IconDescr>() { new IconDescr(2, 1) };
        }

        /// <summary>
        /// Five entries, one per mapping added in DefineMapReels and in the same order; the first
        /// two stand for the two mappings that use ViewReelsSize.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
            Params.Add(GetSymbolGraphicsSlotParams(5, 4));
            Params.Add(GetSymbolGraphicsSlotParams(5, 5));
            Params.Add(GetSymbolGraphicsSlotParams(5, 6));
        }

        protected override void DefineMapReels()
        {
            var baseGameCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var freeSpinCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinMode");
            var baseGameAdapter = new ActivityConditionEngineAdapter(baseGameCondition);
            var freeSpinAdapter = new ActivityConditionEngineAdapter(freeSpinCondition);
            // a free spins engine is active in its own mode only: the switcher's engine of the free spins' mode, as the spin's start and stop take it
            IActivityEngineDetector FreeSpinAdapter(int engine) => new CompositeActivityEngineDetector(freeSpinAdapter, new FuncActivityEngineDetector((reels, current, previous) =>
                _config.SwitcherConfig.GetModeEngineIndexes(_freeSpinModeProvider.Value.GetCurrentMode())?.Contains(engine) == true));

            // The second WinLinesMapping argument grows as rows to the fifth power over five
            // columns: 3^5 = 243 here, and the 4, 5 and 6 row grids below give 1024, 3125 and
            // 7776.
            var tripleWinLinesCount = Utils.Pow(3, 5);
            // The base-game mapping checks only the base-game condition, with no engine test.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, tripleWinLinesCount), baseGameAdapter));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, tripleWinLinesCount), FreeSpinAdapter(1)));

            // Engines 2 to 4 take fixed sizes here rather than values from config.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(new Size(5, 4)), new Size(5, 4), new WinLinesMapping(1, Utils.Pow(4, 5)), FreeSpinAdapter(2)));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(new Size(5, 5)), new Size(5, 5), new WinLinesMapping(1, Utils.Pow(5, 5)), FreeSpinAdapter(3)));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(new Size(5, 6)), new Size(5, 6), new WinLinesMapping(1, Utils.Pow(6, 5)), FreeSpinAdapter(4)));
        }

        /// <summary>
        /// Builds one engine's graphics params: its grid size, no bonus icons, icon 1 as scatter
        /// and icon 2 as wild.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>() { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr>() { new IconDescr(2, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
