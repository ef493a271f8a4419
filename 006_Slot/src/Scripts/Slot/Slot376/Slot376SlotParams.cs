/*
 * Describes the reel layout for three reel engines: a 5-by-4 base game, a 5-by-4 regular free-spin
 * mode and a 5-by-6 extended free-spin mode. DefineSlotParams sets the counts and special symbols
 * and adds one graphics entry per engine. DefineMapReels ties each engine to a condition on the
 * spin response. CreateIconEnumerator looks up a graphics entry by engine index, so the order of
 * Params and ReelMappings must stay the same: base, regular, extended.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Icons;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot376
{
    internal class Slot376SlotParams : MultiEngineSlotParams
    {
        private readonly Slot376MainConfig _config;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// The visible window is 5 columns by 4 rows, and the first two reel mappings use it.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 4);

        public Slot376SlotParams(Slot376MainConfig config, IConditionProvider conditionProvider)
            : base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.Animated;
            // DefineSlotParams assigns fixed values to these same properties (5 reels, 4 lines,
            // scatter icon 14), so the value that stands is whichever assignment runs last.
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };
            WildIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };
        }

        protected override void DefineSlotParams()
        {
            ReelCount = 5;
            LineCount = 4;
            SuperSymbols = new List<Symbol>
            {
                new Symbol(1, 4, 1),
                new Symbol(2, 2, 1)
            };
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(14, 1)
            };
            WildIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };
            
            // One entry per engine, in mapping order. The base and regular engines get 4 rows and
            // the extended engine gets 6. The row count is the only value that differs between
            // entries.
            Params.Add(GetSymbolGraphicsSlotParams(5, 4));
            Params.Add(GetSymbolGraphicsSlotParams(5, 4));
            Params.Add(GetSymbolGraphicsSlotParams(5, 6));
        }

        protected override void DefineMapReels()
        {
            // The three mode conditions are fetched by name from the condition provider and
            // evaluated against the spin response.
            var isBaseGameCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var isRegularCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsRegularFreeSpinMode");
            var isExtendedCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsExtendedFreeSpinMode");

            var isBaseGameEngineCondition = new ActivityConditionEngineAdapter(isBaseGameCondition);
            // Both free-spin conditions are ANDed with the inverted base-game condition. When a
            // response reads as base game, only engine 0 is active, even if a free-spin flag is
            // also set.
            var isRegularEngineCondition = new ActivityConditionEngineAdapter(isRegularCondition.And(isBaseGameCondition.GetInverted()));
            var isExtendedEngineCondition = new ActivityConditionEngineAdapter(isExtendedCondition.And(isBaseGameCondition.GetInverted()));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 100), isBaseGameEngineCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 100), isRegularEngineCondition));
            // The extended engine uses a 5-by-6 rectangle starting at the origin, two rows taller
            // than the base window.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 6), new Size(5, 6), new WinLinesMapping(1, 100), isExtendedEngineCondition));
        }

        /// <summary>
        /// Every engine gets the same super, scatter and wild symbols as DefineSlotParams and a
        /// fresh MultiEngineResourceNameConvention. The only value taken from the arguments is
        /// lineCount.
        /// </summary>
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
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
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(14, 1)
                },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(1, 1)
                },
                LineCount = lineCount
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // The enumerator reuses the super symbols of the engine's own Params entry. Its fill
            // function ignores its argument and returns a random icon from SwitcherConfig.LowIcons
            // on every call.
            var enumerator = new Slot376SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols, i => _config.SwitcherConfig.LowIcons.RandomElement());
            return enumerator;
        }
    }
}
