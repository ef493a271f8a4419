/*
 * Describes the slot's two reel engines: a main 5 by 4 field and a 3 by 3 field. DefineSlotParams
 * fills the shared settings and appends one Params entry per engine. DefineMapReels appends one
 * reel mapping per engine. CreateIconEnumerator looks up Params by engine index, so the order of
 * both Add sequences decides which settings, screen area and activity rule each engine gets.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Настройки слота, включающие 2 игровых барабана
    /// </summary>
    public class Slot309SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Провайдер условий
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Кофигурация свитчера машинки 286
        /// </summary>
        private readonly Slot286SwitcherConfig _switcherConfig;

        /// <summary>
        /// Размер рабочей области барабанов
        /// </summary>
        protected override Monosyne.Size ViewReelsSize => new Monosyne.Size(5, 4);

        /// <summary>
        /// Both values are only stored here. The condition provider is read in DefineMapReels and
        /// the switcher config in CreateIconEnumerator.
        /// </summary>
        public Slot309SlotParams(IConditionProvider conditionProvider, 
                                Slot286SwitcherConfig switcherConfig)
            : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
            _switcherConfig = switcherConfig;
        }

        /// <summary>
        /// Определяет настройки слота
        /// </summary>
        protected override void DefineSlotParams()
        {
            UseGlobalProviderFactory = true;
            ReelCount = 5;
            LineCount = 4;

            SuperSymbols = new List<Symbol>
            {
                new Symbol(1, 4, 1),
                new Symbol(2, 2, 1),
            };

            ScatterIcons = new List<IconDescr> { new IconDescr(14, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(1, 1) };
            // Index 0 holds the main engine's graphics settings and index 1 the second engine's.
            // Swapping these two lines swaps the settings between the engines.
            Params.Add(GetSymbolGraphicsSlotParams());
            Params.Add(GetSuperFreeSpinParams());
        }

        private IGraphicsSlotParams GetSuperFreeSpinParams()
        {
            // The second engine gets no super symbols, scatters or wilds, and a 3 by 3 size that
            // matches the 3 by 3 rectangle in its reel mapping.
            return new DefaultGraphicsSlotParams()
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>(),
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                LineCount = 3,
                ReelCount = 3
            };
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
        {
            // Repeats the top-level super symbol, scatter and wild descriptions for the main
            // engine, so the shared lists and engine 0's lists stay alike. ReelCount is not set in
            // this initializer.
            return new SymbolIconsSlotParams()
            {
                UseGlobalProviderFactory = true,
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(1, 4, 1),
                    new Symbol(2, 2, 1),
                },
                ScatterIcons = new List<IconDescr> { new IconDescr(14, 1) },
            WildIcons = new List<IconDescr> { new IconDescr(1, 1) },
                LineCount = 4
            };
        }

        /// <summary>
        /// Создает поставщика выигрышных линий
        /// </summary>
        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }

        /// <summary>
        /// Определяет позиции движков в слоте для последующего отображения 
        /// </summary>
        protected override void DefineMapReels()
        {
            var columnCount = new Monosyne.Size(3, 3);

            var adapter = new ActivityConditionEngineAdapter(
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsSuperFreeSpins"));

            // Main engine: covers the whole 5 by 4 view, gets a win line mapping built from 1 and
            // 50, and uses AlwaysActiveEngineDetector as its activity rule.
            ReelMappings.Add(new MultiEngineReelMapping(new Monosyne.Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(
                    1,
                    50),
                    new AlwaysActiveEngineDetector()
                ));

            // Second engine: covers the 3 by 3 area at the origin and uses WinLinesMapping.Wrong.
            // Whether it is active is decided by the adapter built above around the
            // IsSuperFreeSpins response condition.
            ReelMappings.Add(new MultiEngineReelMapping(new Monosyne.Rectangle(0, 0, 3, 3), columnCount,
                WinLinesMapping.Wrong,
                adapter
                ));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // The filler function ignores its argument and draws a random entry from the switcher
            // config's low icons on each call, so filler icons are chosen independently of one
            // another.
            return new SymbolEnumerator(
                slotColumns,
                slotRows, 
                Params[engineIndex].SuperSymbols,
                i => _switcherConfig.LowIcons.RandomElement());
        }
    }
}
