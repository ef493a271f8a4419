/*
 * Describes slot 354 as nine reel engines: a 5×4 main engine that is always active and carries the
 * win lines, plus eight one-row engines that are active only while the IsReSpins response
 * condition holds. DefineSlotParams gives one graphics entry per engine and DefineMapReels gives
 * one mapping per engine, in the same order, so entry 0 is the 5×4 main engine and entries 1 to 8
 * are 5×1. CreateIconEnumerator then gives engine 0 a slot-specific enumerator fed with Params[0]
 * and the config, and every other engine a default one.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot354
{
    public class Slot354SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot354Config _config;

        protected override Size ViewReelsSize => new Size(5, 4);

        /// <summary>
        /// LineCount and ReelCount match ViewReelsSize (5 reels, 4 lines).
        /// </summary>
        public Slot354SlotParams(IConditionProvider conditionProvider, Slot354Config config) : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
            _config = config;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.Scaling;
            LineCount = 4;
            ReelCount = 5;
        }

        protected override void DefineSlotParams()
        {
            // base
            Params.Add(GetSymbolGraphicsSlotParams(5, 4));

            // Eight 5×1 entries, matching the eight row mappings in DefineMapReels one for one.
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
            Params.Add(GetSymbolGraphicsSlotParams(5, 1));
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new SymbolIconsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                UseGlobalProviderFactory = true,
                FooterType = FooterType.Scaling,
                ReelCount = reelCount,
                LineCount = lineCount,
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            // One detector instance, built on the IsReSpins condition, is shared by all eight row
            // mappings, so they switch on and off together.
            var respinActivityEngineDetector = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<Core.ReelNetAPI.SpinResponse>>("IsReSpins"));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), new AlwaysActiveEngineDetector()));

            // Rows 0 to 3 are covered twice, by rectangles starting at column 0 and at column 5.
            // These engines get WinLinesMapping.Wrong, so only the main engine has a win-lines
            // mapping of its own.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 3, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 3, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, respinActivityEngineDetector));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (engineIndex == 0)
            {
                return new Slot354.Icons.Slot354SymbolEnumerator(slotColumns, slotRows,
                    Params[engineIndex].SuperSymbols,
                    CorrectFunction, _config, null);
            }

            return new DefaultIconEnumerator(slotColumns, slotRows);
        }

        /// <summary>
        /// Ignores the index it is given and returns an item of the config's RegularIcons picked by
        /// Slot242Helper.GetRandomItem, so each call may differ.
        /// </summary>
        private int CorrectFunction(int index)
        {
            return Slot242.Slot242Helper.GetRandomItem(_config.Icons.RegularIcons);
        }
    }
}
