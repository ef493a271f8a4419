using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot286SwitcherConfig _switcherConfig;

        protected override Size ViewReelsSize => new Size(5, 4);

        public Slot343SlotParams(IConditionProvider conditionProvider, Slot286SwitcherConfig switcherConfig) : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
            _switcherConfig = switcherConfig;
        }

        protected override void DefineSlotParams()
        {
            UseGlobalProviderFactory = true;
            ReelCount = 5;
            LineCount = 4;
            // The same super symbol, scatter and wild lists are built again in the base engine's
            // graphics params below. The two copies are separate objects, so changing one leaves
            // the other as it is.
            SuperSymbols = new List<Symbol>
            {
                new Symbol(1, 4, 1),
                new Symbol(2, 2, 1)

            };
            ScatterIcons = new List<IconDescr> { new IconDescr(14, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(1, 1) };

            //base game
            Params.Add(GetSymbolGraphicsSlotParams());

            //fs
            Params.Add(GetSuperFreeSpinParams());
        }

        /// <summary>
        /// The lists for super symbols, scatters and wilds are all empty, with 3 reels and 3 lines
        /// to match the 3 by 3 area mapped for this engine.
        /// </summary>
        private IGraphicsSlotParams GetSuperFreeSpinParams()
        {
            return new DefaultGraphicsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>(),
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                LineCount = 3,
                ReelCount = 3,
            };
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
        {
            return new SymbolIconsSlotParams
            {
                UseGlobalProviderFactory = true,
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>
                {
                    new Symbol(1, 4, 1),
                    new Symbol(2, 2, 1)

                },
                ScatterIcons = new List<IconDescr> { new IconDescr(14, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(1, 1) },
                LineCount = 4
            };
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            var superFreeSpinsViewReelsSize = new Size(3, 3);
            var superFreeSpinsActivityDetector = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsSuperFreeSpins"));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), new AlwaysActiveEngineDetector()));
            // Rectangle(0, 0, 3, 3) places the 3 by 3 view at the origin of the 5 by 4 reel area.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 3, 3), superFreeSpinsViewReelsSize, WinLinesMapping.Wrong, superFreeSpinsActivityDetector));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Cells are filled with a random low icon from the switcher config. The lambda ignores
            // its argument, so each call draws independently.
            return new SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols, i => RandomUtils.RandomElement(_switcherConfig.LowIcons), null);
        }
    }
}
