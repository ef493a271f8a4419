/*
 * Describes the reel layout and icon setup for a game that runs four reel engines over one 5x3
 * view. Engine 0 covers the whole view with multi-way win lines, and engines 1 to 3 each cover one
 * row of five cells. DefineSlotParams fills Params in that engine order, and CreateIconEnumerator
 * reads Params by engine index, so the two must stay aligned. Engine 0's enumerator replaces icons
 * with random picks from the config's FreeSpinFakeIcons.
 */
namespace TelmeRia.Slot.Slot.Slot349
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Shared;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine.ActivityDetectors;
    using TelmeRia.Slot.Slot.Slot141.Engine;
    using TelmeRia.Slot.Slot.Slot349.Configs;
    using TelmeRia.Slot.Slot.Slot349.Icons;
    using TelmeRia.Slot.Slot.Slot349.Switcher;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne;
    using ReelsEngine;
    using System.Collections.Generic;

    public class Slot349SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IActivityEngineDetector _engineDetector;
        private readonly Slot349Config _config;

        /// <summary>
        /// The visible grid is 5 columns by 3 rows. DefineMapReels uses it as the full-view
        /// rectangle and as the view size of every mapping.
        /// </summary>
        protected override Size ViewReelsSize
        {
            get
            {
                var viewSize = new Size(5, 3);
                return viewSize;
            }
        }

        public Slot349SlotParams(IConditionProvider conditionProvider, Slot349Config config, IActivityEngineDetector engineDetector) : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
            _config = config;
            _engineDetector = engineDetector;
            UseGlobalProviderFactory = true;
            IsCustomFreeSpinsCounter = true;
            FooterType = FooterType.Type2;
            LineCount = 3;
            ReelCount = 5;
            
            // Symbol 3 is the super symbol, icon 1 is the scatter, and icons 16 and 17 are wilds.
            // GetSymbolGraphicsSlotParams repeats the same sets for engine 0.
            SuperSymbols = new List<Symbol>
            {
                new Symbol(3, 3, 1)
            };

            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };

            WildIcons = new List<IconDescr>
            {
                new IconDescr(16, 1),
                new IconDescr(17, 1)
            };
        }

        /// <summary>
        /// Entry 0 is the full-grid engine, and entries 1 to 3 are one-line strips of five reels,
        /// one for each row mapping. Adding or removing an entry shifts the engine indexes that
        /// CreateIconEnumerator relies on.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
            Params.Add(GetGameParams(5, 1));
            Params.Add(GetGameParams(5, 1));
            Params.Add(GetGameParams(5, 1));
        }

        /// <summary>
        /// Row engines get an empty bonus list. Unlike entry 0, they get no super, scatter or wild
        /// icons here.
        /// </summary>
        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new SymbolIconsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),

                SuperSymbols = new List<Symbol>
                {
                    new Symbol(3, 3, 1)
                },

                UseGlobalProviderFactory = true,
                FooterType = FooterType.Type2,
                ReelCount = reelCount,
                LineCount = lineCount,

                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(1, 1)
                },

                WildIcons = new List<IconDescr>
                {
                    new IconDescr(16, 1),
                    new IconDescr(17, 1)
                }
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        /// <summary>
        /// Utils.Pow(3, 5) supplies the line count for 3 rows on 5 reels, so 243 for this grid. The
        /// full mapping wraps the shared detector in InActivityEngineDetector, while the three row
        /// mappings at y 0, 1 and 2 use the detector directly and take WinLinesMapping.Wrong.
        /// </summary>
        protected override void DefineMapReels()
        {
            var lineCount = Utils.Pow(3, 5);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, lineCount),
                new InActivityEngineDetector(_engineDetector)));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), ViewReelsSize, WinLinesMapping.Wrong, _engineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), ViewReelsSize, WinLinesMapping.Wrong, _engineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), ViewReelsSize, WinLinesMapping.Wrong, _engineDetector));
        }

        /// <summary>
        /// Only engine 0 gets the game's own enumerator, built from that engine's super symbols and
        /// CorrectFunction. Every other engine uses DefaultIconEnumerator.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (engineIndex == 0)
            {
                return new Slot349SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols,
                    CorrectFunction, _config);
            }

            return new DefaultIconEnumerator(slotColumns, slotRows);
        }

        /// <summary>
        /// The index argument is ignored, and every call returns a random icon from
        /// FreeSpinFakeIcons through the Slot242 helper.
        /// </summary>
        private int CorrectFunction(int index)
        {
            return Slot242.Slot242Helper.GetRandomItem(_config.Icons.FreeSpinFakeIcons);
        }
    }
}
