/*
 * Sets out the slot's reel engines and where each sits on the screen. There is one 5-reel, 3-line
 * base engine and twelve re-spin engines in three groups of four. Each group has three 4-reel
 * single-line rows and one 1-reel 3-line column. The base engine takes engine index 0 and the
 * regular icon enumerator. Every other index takes the re-spin enumerator. DefineMapReels adds
 * thirteen mappings whose rectangle shapes follow the same order as the thirteen parameter sets.
 * Each mapping has an activation condition, so the base, re-spin and double re-spin layouts show
 * up in their own game modes.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Enumerator;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot385
{
    public class Slot385SlotParams : MultiEngineSlotParams
    {
        private readonly Slot356IconsConfig _iconsConfig;

        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        /// <summary>
        /// The visible grid is 5 by 3, and every reel mapping below is given this size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot385SlotParams(Slot356IconsConfig iconsConfig, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider,
            IFakeReelsProvider fakeReelsProvider) : base(-1,-1)
        {
            _iconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
            _fakeReelsProvider = fakeReelsProvider;

            FooterType = FooterType.Type_2;
            UseGlobalProviderFactory = true;
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }


        /// <summary>
        /// Only index 0 gets the base enumerator. Indexes 1 to 12 all get the re-spin enumerator.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (engineIndex == 0)
            {
                return CreateBgEnumerator(slotColumns, slotRows);
            }

            return CreateRsEnumerator(slotColumns, slotRows);
        }

        private Slot356ReSpinsIconEnumerator CreateRsEnumerator(int slotColumns, int slotRows)
        {
            // The re-spin enumerator reads game state through the condition provider and gets the
            // cash, jackpot and fake sticky icon ids, but not the regular or sticky ids.
            return new Slot356ReSpinsIconEnumerator(_conditionProvider, _iconsConfig.BgCashIconsIds, _iconsConfig.BgJackpotIconsIds,
                _iconsConfig.FakeStickyIconsIds, slotColumns, slotRows);
        }

        private Slot356IconEnumerator CreateBgEnumerator(int slotColumns, int slotRows)
        {
            // The base enumerator reads spin responses and fake reels and gets the regular,
            // sticky, jackpot and fake sticky icon ids.
            return new Slot356IconEnumerator(_responseProvider, _fakeReelsProvider, _iconsConfig.RegularIconsIds, _iconsConfig.StickyIconsIds, _iconsConfig.BgJackpotIconsIds,
                _iconsConfig.FakeStickyIconsIds, slotColumns, slotRows);
        }

        protected override void DefineSlotParams()
        {
            // The first entry is the 5x3 base game. After it come three groups in the order row,
            // row, row, column: 4x1 three times, then 1x3.
            Params.Add(GetGameParams(5, 3));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(1, 3));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(1, 3));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(1, 3));
        }

        /// <summary>
        /// Base parameters set only an empty bonus icon list. Scatter and wild lists are left at
        /// their defaults.
        /// </summary>
        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams()
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// Re-spin parameters also set the scatter and wild icon lists to empty.
        /// </summary>
        private DefaultGraphicsSlotParams GetReSpinGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams()
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            // Base reels are active in both base game mode and free spins mode, because the two
            // conditions are joined with Or.
            var condition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var conditionFreeSpins = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode");

            var baseReelsCondition = new ActivityConditionEngineAdapter(condition.Or(conditionFreeSpins).ToResponseCondition());

            var rsCondition =
                new ActivityConditionEngineAdapter(
                    _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode"));

            // The second and third groups share this condition. It holds in plain double re-spins
            // and in double re-spins with multiplier.
            var doubleRsCondition =
                _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsDoubleReSpins")
                .Or(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsDoubleRsWithMultiplier"));


            var rsReelsCondition = new ActivityConditionEngineAdapter(doubleRsCondition);

            // The detector always returns false, so the column engines mapped with it never report
            // activity through this condition.
            var jackpotCondition = new MultiEngine.ActivityDetectors.FuncActivityEngineDetector((reel, cur, prev) =>
            {
                return false;
            });

            // Only the base mapping gets a real win lines mapping. It covers the whole 5x3 grid.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0,0,5,3),ViewReelsSize, new WinLinesMapping(1,50),baseReelsCondition));

            // First group: rows 0, 1 and 2 of columns 0 to 3, each as its own one-row engine,
            // active in re-spins mode.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsCondition));
            // The column engine sits on column 4 and spans all three rows.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, jackpotCondition));

            // The second group uses exactly the same rectangles as the first but is tied to the
            // double re-spin condition.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, jackpotCondition));

            // The third group repeats the layout shifted right by five columns, with rows at
            // columns 5 to 8 and the column at 9, and also follows the double re-spin condition.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, rsReelsCondition));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(9, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, jackpotCondition));
        }
    }
}
