/*
 * Describes a multi-engine reel setup with four layouts: the regular reel size and the 5x4, 5x5
 * and 5x6 free-spin sizes. DefineSlotParams and DefineMapReels add one entry per layout in that
 * same order, and CreateIconEnumerator indexes Params by engine index, so the two orders must stay
 * aligned. Each free-spin mapping is driven by its own response condition. The regular mapping's
 * detector is built from those three detectors. Random icons for every enumerator come from
 * Slot283IconCorrector.
 */
using System.Collections.Generic;
using Slots.Common;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283SlotParams: MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot273FreeSpinsConfig _freespinConfig;
        private readonly Slot283IconCorrector _iconCorrector;
        private readonly Slot273RegularConfig _regularConfig;

        /// <summary>
        /// The regular reel size, taken from the regular config and converted to a Monosyne Size.
        /// </summary>
        protected override Size ViewReelsSize => _regularConfig.ViewReelsSize.ToMonosyneSize();
        
        public Slot283SlotParams(IConditionProvider conditionProvider, 
            Slot273FreeSpinsConfig freespinConfig, 
            Slot273RegularConfig regularConfig, 
            Slot283IconCorrector iconCorrector) : base(-1, -1)
        {
            UseGlobalProviderFactory = true;

            _conditionProvider = conditionProvider;
            _freespinConfig = freespinConfig;
            _regularConfig = regularConfig;
            _iconCorrector = iconCorrector;

            // The same super-symbol and bonus-icon lists are built again in
            // GetSymbolGraphicsSlotParams; a change here must be repeated there to keep both
            // consistent.
            SuperSymbols = new List<Symbol>
            {
                new Symbol(3, 4, 1),
                new Symbol(20, 2, 1)
            };

            BonusIcons = new List<IconDescr>()
            {
                new IconDescr(14, 1),
                new IconDescr(15, 1),
                new IconDescr(16, 1),
                new IconDescr(17, 1),
                new IconDescr(18, 1)
            };
        }

        protected override void DefineSlotParams()
        {
            // Order matters: index 0 is the regular layout, then 5x4, 5x5 and 5x6, matching the
            // ReelMappings order.
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x4.ToMonosyneSize()));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x5.ToMonosyneSize()));
            Params.Add(GetSymbolGraphicsSlotParams(_freespinConfig.ViewReelsSize5x6.ToMonosyneSize()));
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(Size size)
        {
            // Width becomes the reel count and Height the line count; for example, a size of width
            // 5 and height 6 gives 5 reels of 6 lines.
            return new SymbolIconsSlotParams
            {
                LineCount = size.Height,
                ReelCount = size.Width,
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(3, 4, 1),
                    new Symbol(20, 2, 1)
                },
                BonusIcons = new List<IconDescr>()
                {
                    new IconDescr(14, 1),
                    new IconDescr(15, 1),
                    new IconDescr(16, 1),
                    new IconDescr(17, 1),
                    new IconDescr(18, 1)
                },
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        protected override void DefineMapReels()
        {
            var isFreeSpins5x4 = CreateActivityConditionDetector(GetCondition("IsFreeSpins5x4"));
            var isFreeSpins5x5 = CreateActivityConditionDetector(GetCondition("IsFreeSpins5x5"));
            var isFreeSpins5x6 = CreateActivityConditionDetector(GetCondition("IsFreeSpins5x6"));

            // The regular layout's detector is composed from the three free-spin detectors rather
            // than from a condition of its own.
            var inRegularSpin = new InActivityEngineDetector(isFreeSpins5x4, isFreeSpins5x5, isFreeSpins5x6);

            // Added in the same order as Params, so each mapping lines up with its graphics entry.
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, inRegularSpin));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x4.ToMonosyneSize(), isFreeSpins5x4));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x5.ToMonosyneSize(), isFreeSpins5x5));
            ReelMappings.Add(CreateReelMapping(_freespinConfig.ViewReelsSize5x6.ToMonosyneSize(), isFreeSpins5x6));
        }

        private MultiEngineReelMapping CreateReelMapping(Size size, IActivityEngineDetector detector)
        {
            // Each mapping covers its whole grid from the origin, and all four layouts share the
            // regular config's win-line start index and maximum win-line count.
            return new MultiEngineReelMapping(
                new Rectangle(0, 0, size.Width, size.Height), 
                size, 
                new WinLinesMapping(_regularConfig.SequentialStartingIndex, _regularConfig.MaxWinLinesCount), 
                detector);
        }

        private IResponseCondition<SpinResponse> GetCondition(string key)
        {
            // Each key is looked up in the condition provider separately when DefineMapReels runs.
            return _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(key);
        }

        private IActivityEngineDetector CreateActivityConditionDetector(IResponseCondition<SpinResponse> condition)
        {
            return new ActivityConditionEngineAdapter(condition);
        }

        protected override IIconEnumerator CreateIconEnumerator(
            int engineIndex,
            int slotColumns,
            int slotRows)
        {
            // Relies on DefineSlotParams having filled Params, so engineIndex selects the matching
            // layout's super symbols.
            return new SymbolEnumerator(
                slotColumns,
                slotRows,
                Params[engineIndex].SuperSymbols,
                _iconCorrector.CorrectionFunc);
        }
    }
}
