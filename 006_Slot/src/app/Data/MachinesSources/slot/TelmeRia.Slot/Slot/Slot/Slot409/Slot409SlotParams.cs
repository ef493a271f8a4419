/*
 * Describes the reel engines of the multi-engine slot: graphics params, icon enumerators, line
 * provider, and mappings that place each engine on the visible grid under a mode condition.
 * DefineSlotParams adds thirteen entries and DefineMapReels adds thirteen mappings, whose shapes
 * line up by index. Engine 0 covers the full grid in regular spins. Engines 1 to 3 run in free
 * spins, 4 to 6 in regular re-spins, and 7 to 12 in double re-spins.
 */
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using static TelmeRia.Shared.Utils;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm.Controllers;
using Monosyne.Scene;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.IconEnumerator;
using TelmeRia.Slot.Slot.Slot379;

namespace TelmeRia.Slot.Slot.Slot409
{
    /// <summary>
    /// Slot 409 params
    /// </summary>
    internal class Slot409SlotParams : MultiEngineSlotParams
    {
        private readonly Slot409ReelEnginesConfig _enginesConfig;
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot409ParamsConfig _paramsConfig;
        private readonly Slot409IconsConfig _iconsConfig;

        /// <inheritdoc />
        protected override Size ViewReelsSize => new Size(_paramsConfig.ReelCount, _paramsConfig.LineCount);

        /// <inheritdoc />
        public Slot409SlotParams(
            Slot409ReelEnginesConfig enginesConfig,
            IConditionProvider conditionProvider,
            Slot409ParamsConfig paramsConfig,
            Slot409IconsConfig iconsConfig) : base(-1, -1)
        {
            _enginesConfig = enginesConfig;
            _conditionProvider = conditionProvider;
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
        }

        /// <inheritdoc />
        public override IResourceNameConvention CreateResourceConvention()
        {
            return new Slot409ResourceNameConvention();
        }

        /// <inheritdoc />
        protected override MultiLineProvider CreateMultiLineProvider()
        {
            // The line layout comes from the Slot379 provider, built over the Params list that
            // DefineSlotParams fills.
            return new Slot379.Slot379MultiLineProvider(Params);
        }

        /// <inheritdoc />
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Only the engine whose index equals FreeSpinBigIconEngineId gets the default
            // enumerator; every other engine gets a Slot409IconEnumerator. Both are sized from the
            // config's full reel and line counts, not from the slotColumns and slotRows passed in,
            // even for engines mapped to smaller areas.
            if (engineIndex == _enginesConfig.FreeSpinBigIconEngineId)
            {
                return new DefaultIconEnumerator(_paramsConfig.ReelCount, _paramsConfig.LineCount);
            }

            return new Slot409IconEnumerator(_paramsConfig.ReelCount,
                _paramsConfig.LineCount, _iconsConfig);
        }

        /// <inheritdoc />
        protected override void DefineSlotParams()
        {
            // Entry 0 is the main grid, and entries 1 and 2 are one reel of three rows, matching
            // the two 1x3 free spin mappings. All three share scatter icon 13 and wild icon 1.
            Params.Add(GetSymbolGraphicsSlotParams(_paramsConfig.ReelCount, _paramsConfig.LineCount));
            Params.Add(GetSymbolGraphicsSlotParams(1, 3));
            Params.Add(GetSymbolGraphicsSlotParams(1, 3));
            // Entry 3 is the single 1x1 cell for the 1x1 free spin mapping, with its own scatter
            // and wild icons.
            Params.Add(CreateGiantReelGameParams(1, 1));
            
            // Nine one-row entries, each ReelCount wide. The first three line up with the regular
            // re-spin mappings and the last six with the double re-spin mappings.
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
            Params.Add(CreateReSpinGameParams(_paramsConfig.ReelCount, 1));
        }

        /// <inheritdoc />
        protected override void DefineMapReels()
        {
            // Each mode condition is fetched by name and wrapped in an adapter so an engine
            // mapping can use it as its activity check.
            var isRegular = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsRegularSpins"));

            // The count passed to the main grid mapping is LineCount raised to ReelCount. For
            // example, 3 rows on 5 reels gives 3^5 = 243.
            var lineCount = Pow(_paramsConfig.LineCount, _paramsConfig.ReelCount);
            
            var isFreeSpin = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinMode"));

            var isRegularRs = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsRegularRsMode"));
            
            var isDoubleRs = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsDoubleRsMode"));

            // Engine 0 spans the whole ViewReelsSize grid from the origin. It is the only mapping
            // given a real WinLinesMapping (1, lineCount); every other mapping uses
            // WinLinesMapping.Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, lineCount), isRegular));

            // Free spins activate three engines at once under isFreeSpin: a 1x3 strip at column 0,
            // another at column 4, and a 1x1 cell at column 1, row 0.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0,0,1,3), new Size(1,3),
                WinLinesMapping.Wrong, isFreeSpin));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4,0,1,3), new Size(1,3),
                WinLinesMapping.Wrong, isFreeSpin));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(1,0,1,1), new Size(1,1),
                WinLinesMapping.Wrong, isFreeSpin));
            
            // Regular re-spins use three 5x1 strips on rows 0, 1 and 2, one engine per row. Each
            // strip passes the full ViewReelsSize as its size.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isRegularRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isRegularRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isRegularRs));

            // Double re-spins repeat the three rows at x 0 and add three more at x 5, so six
            // engines are active together under isDoubleRs, spanning ten columns.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, isDoubleRs));
        }

        /// <summary>
        /// Used for entries 0 to 2. Each entry gets a new MultiEngineResourceNameConvention, not
        /// the Slot409 convention returned by CreateResourceConvention.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,              
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr> { new IconDescr(13, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(1, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
        
        private IGraphicsSlotParams CreateGiantReelGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                ScatterIcons = new List<IconDescr> { new IconDescr(79, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(68, 1) },
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// The empty icon lists mean the re-spin engines declare no scatter, wild or bonus icons.
        /// </summary>
        private DefaultGraphicsSlotParams CreateReSpinGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,              
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
