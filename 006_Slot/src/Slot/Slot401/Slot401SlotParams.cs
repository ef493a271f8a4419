/*
 * Describes the reel layout for a multi-engine slot: one main engine sized from the config, plus
 * three one-row engines tied to the respin condition. The constructor copies reel, line, scatter,
 * wild and tall-wild symbol settings from Slot401MainConfig. DefineSlotParams adds one graphics
 * entry per engine and DefineMapReels adds one reel mapping per engine, four of each, in matching
 * order. Engine 0 gets its own icon enumerator that can fill cells with random regular icons.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.ReelEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext;
using Newtonsoft.Json;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot401
{
    internal class Slot401SlotParams : MultiEngineSlotParams
    {
        readonly Slot401MainConfig _config;
        readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Recomputed from ParamsConfig on every read, so the main mapping follows the configured
        /// reel and line counts.
        /// </summary>
        protected override Size ViewReelsSize => new(
            _config.ParamsConfig.ReelCount,
            _config.ParamsConfig.LineCount
        );

        public Slot401SlotParams(
            Slot401MainConfig config,
            IConditionProvider conditionProvider) : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.FooterFastBonus;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            ScatterIcons = _config.Icons.FreeSpinSymbols.ConvertAll(x => new IconDescr(x, 1));
            WildIcons = _config.Icons.WildIcons.ConvertAll(x => new IconDescr(x, 1));
            // The tall wild is registered with a height equal to LineCount, so it spans the full
            // height of the main engine.
            SuperSymbols = new List<Symbol>()
            {
                new Symbol(_config.Icons.TallWildSymbol, _config.ParamsConfig.LineCount)
            };
        }

        /// <summary>
        /// The entries follow the same order as the ReelMappings added in DefineMapReels: first the
        /// 5x3 main engine, then the three one-row respin engines.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(
                reelCount: 5,
                lineCount: 3
            ));

            Params.Add(GetSymbolGraphicsSlotParams(
                reelCount: 5,
                lineCount: 1
            ));

            Params.Add(GetSymbolGraphicsSlotParams(
                reelCount: 5,
                lineCount: 1
            ));

            Params.Add(GetSymbolGraphicsSlotParams(
                reelCount: 5,
                lineCount: 1
            ));
        }

        protected override void DefineMapReels()
        {
            var isBaseGameModeCondition = _conditionProvider
                .GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var isFreeSpinModeCondition = _conditionProvider
                .GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinMode");
            var baseGameActivityCondition = new ActivityConditionEngineAdapter(isBaseGameModeCondition);
            var freeSpinActivityCondition = new ActivityConditionEngineAdapter(isFreeSpinModeCondition);
            var respinActiveConditionDetector = new ActivityConditionEngineAdapter(
                _conditionProvider
                    .GetCondition<IResponseCondition<SpinResponse>>("IsRespinsMode"));
            // The respin detector is passed separately from the base-game and free-spin
            // conditions, and the combined detector is used only by the main engine.
            var slot404CompositeActivityEngineDetector = new Slot401CompositeActivityEngineDetector(
                reSpinDetector: respinActiveConditionDetector,
                baseGameActivityCondition, freeSpinActivityCondition).ActiveOnAny(true);

            ReelMappings.Add(new MultiEngineReelMapping(
                reel: new Rectangle(ViewReelsSize),
                viewReels: ViewReelsSize,
                winLines: new WinLinesMapping(1, 25),
                slot404CompositeActivityEngineDetector));

            // The three respin mappings differ only in the rectangle's second value (0, 1, 2) with
            // a height of 1, one per row of the 5x3 area. They all share the respin-mode detector.
            ReelMappings.Add(new MultiEngineReelMapping(
                reel: new Rectangle(0, 0, 5, 1),
                viewReels: new Size(1, 5),
                winLines: new WinLinesMapping(1, 25),
                respinActiveConditionDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                reel: new Rectangle(0, 1, 5, 1),
                viewReels: new Size(1, 5),
                winLines: new WinLinesMapping(1, 25),
                respinActiveConditionDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                reel: new Rectangle(0, 2, 5, 1),
                viewReels: new Size(1, 5),
                winLines: new WinLinesMapping(1, 25),
                respinActiveConditionDetector));
        }

        /// <summary>
        /// Builds graphics params for one engine. Each call converts the config icon lists into new
        /// lists, so engines never share list instances, and bonus icons are always empty.
        /// </summary>
        IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = _config.Icons.FreeSpinSymbols.ConvertAll(x => new IconDescr(x, 1)),
                WildIcons = _config.Icons.WildIcons.ConvertAll(x => new IconDescr(x, 1)),
                SuperSymbols = new List<Symbol>()
                {
                    new Symbol(_config.Icons.TallWildSymbol, _config.ParamsConfig.LineCount),
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// Only engine 0 uses the super-symbol-aware SymbolEnumerator with CorrectionFunc; the
        /// respin engines use the base enumerator.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (engineIndex != 0)
            {
                return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
            }

            IIconEnumerator iconEnumerator = new SymbolEnumerator(slotColumns, slotRows, SuperSymbols, CorrectionFunc);

            return iconEnumerator;
        }

        /// <summary>
        /// Ignores the index and returns a random entry of RegularIcons. For example, with icons
        /// {3, 7, 9}, a drawn index of 1 yields 7.
        /// </summary>
        int CorrectionFunc(int index)
        {
            var iconIndex = Monosyne.Ext.Utils.RandomUtils.Next(0, _config.Icons.RegularIcons.Count);
            return _config.Icons.RegularIcons[iconIndex];
        }
    }
}
