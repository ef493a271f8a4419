/*
 * Configures the slot's multi-engine layout: one main engine over a 5 by 4 view and four 5 by 1
 * engines, each mapped to one row of that view. The constructor sets shared params and creates one
 * re-spin detector. DefineMapReels gives that detector to the row engines directly and to the main
 * engine wrapped in InActivityEngineDetector. DefineSlotParams and DefineMapReels each add five
 * entries with the main grid first. CreateIconEnumerator reads the requested engine's super
 * symbols and fills random cells from the regular icon list.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Enumerator;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Utils;

namespace TelmeRia.Slot.Slot.Slot348.Config
{
    public class Slot348SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly IActivityEngineDetector _respinDetector;
        /// <summary>
        /// Main grid size is 5 reels by 4 rows, and all five mappings use it as their view size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 4);

        /// <summary>
        /// The -1, -1 base arguments are followed by explicit ReelCount 5 and LineCount 4 below.
        /// </summary>
        public Slot348SlotParams(ISlot348IconsConfig iconsConfig, IConditionProvider conditionProvider) : base(-1, -1)
        {
            FooterType = FooterType.Regular;

            LineCount = 4;
            ReelCount = 5;

            SuperSymbols = new List<Symbol>
            {
                new Symbol(3, 4, 1),
            };
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };

            _iconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
            // A single detector instance is shared by all five mappings, so they all read the same
            // activity source.
            _respinDetector = new ReSpinsActivityEngineDetector();
        }

        protected override void DefineSlotParams()
        {
            // Index 0 holds the symbol-graphics params for the main grid; indexes 1 to 4 hold
            // one-row default graphics params.
            Params.Add(GetSymbolGraphicsSlotParams());
            // Each one-row entry gets 5 reels and 1 row, matching the 5 by 1 rectangles in
            // DefineMapReels.
            Params.Add(GetDefaultGraphicsSlotParam(5, 1));
            Params.Add(GetDefaultGraphicsSlotParam(5, 1));
            Params.Add(GetDefaultGraphicsSlotParam(5, 1));
            Params.Add(GetDefaultGraphicsSlotParam(5, 1));
        }

        private SymbolIconsSlotParams GetSymbolGraphicsSlotParams()
        {
            return new SymbolIconsSlotParams
            {
                UseGlobalProviderFactory = true,
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(3, 4, 1),
                },
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                ReelCount = 5,
                LineCount = 4,
            };
        }

        protected DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int reelCount, int rowsCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = rowsCount,

                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(1, 1),
                },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(2, 1),
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// The slot as a whole uses the separated convention, while each engine's params carry a
        /// MultiEngineResourceNameConvention.
        /// </summary>
        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineMapReels()
        {
            // The main mapping covers the full view and is the only one with win lines,
            // WinLinesMapping(1, 50). The row mappings all use WinLinesMapping.Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(ViewReelsSize),
                ViewReelsSize,
                new WinLinesMapping(1, 50),
                new InActivityEngineDetector(_respinDetector)));

            // Rectangle(0, r, 5, 1) selects row r across all five reels. Rows 0 to 3 are added in
            // order as the four row mappings.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                _respinDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 1, 5, 1), ViewReelsSize,
                WinLinesMapping.Wrong, _respinDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 2, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                _respinDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 3, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                _respinDetector));
        }

        /// <summary>
        /// Example: engineIndex 0 uses the main params' single super symbol Symbol(3, 4, 1).
        /// Indexes 1 to 4 pass the default graphics params' SuperSymbols, which are not set here.
        /// Random fill draws from RegularIconsIds, ids 5 to 14.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            var superSymbols = Params[engineIndex].SuperSymbols;

            return new Slot348SymbolEnumerator(_iconsConfig, _conditionProvider, slotColumns, slotRows,
                superSymbols, i => _iconsConfig.RegularIconsIds.RandomElement(), null);
        }
    }
}
