/*
 * Sets up one regular 5x4 engine with four lines and a wild super symbol, then seven one-row
 * respin engines with one line each. DefineSlotParams and DefineMapReels add entries in the same
 * order: the regular engine first, then rows 6 down to 0. The overrides below look up Params by
 * engine index, so both lists must be reordered together. Each respin mapping carries a zone id
 * that Slot189SlotSwitcher compares with the current zone when it switches engines.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot189.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot189;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot189
{
    // ReSharper disable once InconsistentNaming
    internal class Slot189SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Read by the wild setup, which falls back to icon id 0 if the config or its Regular
        /// section is null, and by CorrectionFunc.
        /// </summary>
        private readonly Slot189Config _slotConfig;

        public Slot189SlotParams(Slot189Config slotConfig)
            : base(5, 4)
        {
            _slotConfig = slotConfig;
            FooterType = FooterType.Respin | FooterType.FreeSpins;
        }

        protected override Size ViewReelsSize => new Size(0, 0);

        public override IResourceNameConvention CreateResourceConvention() =>
            new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            // Every respin engine gets exactly one line, added in the same row order (6 down to 0)
            // as the respin mappings in DefineMapReels.
            const int RESPINS_GAME_LINE_6 = 1;
            const int RESPINS_GAME_LINE_5 = 1;
            const int RESPINS_GAME_LINE_4 = 1;
            const int RESPINS_GAME_LINE_3 = 1;
            const int RESPINS_GAME_LINE_2 = 1;
            const int RESPINS_GAME_LINE_1 = 1;
            const int RESPINS_GAME_LINE_0 = 1;

            // The regular game must stay at index 0 to line up with the first reel mapping.
            Params.Add(GetRegularGameParams(4));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_6));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_5));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_4));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_3));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_2));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_1));
            Params.Add(GetRespinGameParams(RESPINS_GAME_LINE_0));
        }

        private IGraphicsSlotParams GetRegularGameParams(int linesCount)
        {
            var wildId = _slotConfig?.Regular?.WildIconId ?? 0;
            const int ICONS_COUNT = 4;
            // The wild IconDescr and the super symbol are both built from wildId and ICONS_COUNT,
            // so changing the configured wild id changes both.
            var icon_is_1_wild = new IconDescr(wildId, ICONS_COUNT);

            return new SymbolIconsSlotParams
            {
                ReelCount = 5,
                LineCount = linesCount,
                BonusIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>
                {
                    icon_is_1_wild
                },
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(wildId, ICONS_COUNT, 1)
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private IGraphicsSlotParams GetRespinGameParams(int linesCount)
        {
            return new SymbolIconsSlotParams
            {
                ReelCount = 5,
                LineCount = linesCount,
                BonusIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                SuperSymbols = new List<Symbol>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            // The first mapping is the regular 5x4 area with zone id 0 and an inactivity detector.
            // The next seven are single rows 6 down to 0 with zone id 1, except row 1 (zone 2) and
            // row 0 (zone 3), whose Slot189 detectors get the same number as their zone id.
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 3, 5, 4),
                    new Size(5, 4),
                    new WinLinesMapping(1, 100), new ReSpinsInactivityEngineDetector(), 0));
            //line 6
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 6, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector(), 1));
            //line 5
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 5, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector(), 1));
            //line 4
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 4, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector(), 1));
            //line 3
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 3, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector(), 1));
            //line 2
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 2, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector(), 1));
            //line 1
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 1, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new Slot189ReSpinsActivityEngineDetector(2), 2));
            //line 0
            ReelMappings.Add(
                new Slot189ReelMapping(new Rectangle(0, 0, 5, 1), new Size(5, 1),
                    WinLinesMapping.Wrong, new Slot189ReSpinsActivityEngineDetector(3), 3));
        }

        // ReSharper disable once UnusedParameter.Local
        private int CorrectionFunc(int index)
        {
            // The index argument is not used; each call draws a random icon from the regular-game
            // config.
            return Slot189Helper.GetRandomIcon(_slotConfig.Regular);
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Super symbols come from the engine's own params, so the wild super symbol applies
            // only to the regular engine.
            return new SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols, CorrectionFunc);
        }

        protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, Monosyne.Scene.V3.ContainerNode iconHolder, Vector2D symbolSize, IGraphicsSlotParams currentParams)
        {
            var config = base.CreateReelsConfig(engineIndex, iconHolder, symbolSize, currentParams);
            // Respin engines have empty super-symbol lists, so they keep the base config
            // unchanged.
            if (Params[engineIndex].SuperSymbols.Count > 0)
            {
                var maxHeight = Params[engineIndex].SuperSymbols.Max(x => x.Height) - 1 /*-1 because we need visible regular icon*/;
                // Reels move up by (tallest Height - 1) symbol heights: a tallest Height of 4
                // gives -3 * SymbolSize.Y, and a Height of 1 gives no shift.
                config.Offset = new Vector2D(0, -config.SymbolSize.Y * maxHeight);
            }
            return config;
        }
    }
}
