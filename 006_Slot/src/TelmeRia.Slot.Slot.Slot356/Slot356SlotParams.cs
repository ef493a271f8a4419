/*
 * Describes Slot356's reel engines: one 5 by 3 base engine at index 0 and twelve re-spin engines,
 * each with its slot params, icon enumerator and a mapping that sets where it sits and when it is
 * active. DefineSlotParams and DefineMapReels add entries in the same index order, so params i and
 * mapping i describe the same engine. The re-spin engines form three groups of four: one for
 * regular re-spins, plus a left and a right group for double re-spins. Each group has three
 * one-row engines and one three-row column. Response conditions from the condition provider decide
 * which group is active.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Enumerator;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot356
{
    internal class Slot356SlotParams : MultiEngineSlotParams
    {
        private readonly Slot356IconsConfig _iconsConfig;
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        /// <summary>
        /// The visible area every mapping is placed against: 5 reels by 3 rows.
        /// </summary>
        protected override Size ViewReelsSize
        {
            get { return new Size(5, 3); }
        }

        public Slot356SlotParams(Slot356IconsConfig iconsConfig,
                                 IConditionProvider conditionProvider,
                                 IResponseProvider<SpinResponse> responseProvider,
                                 IFakeReelsProvider fakeReelsProvider)
            : base(-1, -1)
        {
            _iconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
            _fakeReelsProvider = fakeReelsProvider;
            FooterType = FooterType.TotalWin;
            UseGlobalProviderFactory = true;
        }



        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }

        /// <summary>
        /// Only engine 0 gets the base game enumerator with the response and fake reels providers;
        /// every other index, 1 to 12, gets a re-spins enumerator.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return engineIndex == 0 ? CreateBgEnumerator(slotColumns, slotRows) : CreateRsEnumerator(slotColumns, slotRows);
        }
        
        /// <summary>
        /// Re-spin enumerators get only cash, jackpot and fake sticky icon ids, with no regular
        /// icons.
        /// </summary>
        private Slot356ReSpinsIconEnumerator CreateRsEnumerator(int slotColumns, int slotRows)
        {
            return new Slot356ReSpinsIconEnumerator(
                _conditionProvider,
                _iconsConfig.BgCashIconsIds,
                _iconsConfig.BgJackpotIconsIds,
                _iconsConfig.FakeStickyIconsIds,
                slotColumns,
                slotRows
            );
        }

        private Slot356IconEnumerator CreateBgEnumerator(int slotColumns, int slotRows)
        {
            return new Slot356IconEnumerator(
                _responseProvider,
                _fakeReelsProvider,
                _iconsConfig.RegularIconsIds,
                _iconsConfig.BgCashIconsIds,
                _iconsConfig.BgJackpotIconsIds,
                _iconsConfig.FakeStickyIconsIds,
                slotColumns,
                slotRows
            );
        }


        protected override void DefineSlotParams()
        {
            // Engine 0 has 5 reels and 3 lines for the base game.
            Params.Add(GetGameParams(5, 3));                   // 0

            // Regular Re-Spins mode
            Params.Add(GetReSpinGameParams(4, 1));             // 1
            Params.Add(GetReSpinGameParams(4, 1));             // 2
            Params.Add(GetReSpinGameParams(4, 1));             // 3
            // Each group ends with a 1 reel by 3 line engine, matching the column rectangle (4, 0,
            // 1, 3) in DefineMapReels, after three 4 by 1 row engines.
            Params.Add(GetReSpinGameParams(1, 3));             // 4

            // RS left
            Params.Add(GetReSpinGameParams(4, 1));             // 5
            Params.Add(GetReSpinGameParams(4, 1));             // 6
            Params.Add(GetReSpinGameParams(4, 1));             // 7
            Params.Add(GetReSpinGameParams(1, 3));             // 8

            // RS right
            Params.Add(GetReSpinGameParams(4, 1));             // 9
            Params.Add(GetReSpinGameParams(4, 1));             // 10
            Params.Add(GetReSpinGameParams(4, 1));             // 11
            Params.Add(GetReSpinGameParams(1, 3));             // 12
        }

        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>
                {
                },
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        /// <summary>
        /// Unlike GetGameParams, this also sets empty scatter and wild lists, so re-spin engines
        /// declare no special icons.
        /// </summary>
        private DefaultGraphicsSlotParams GetReSpinGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                ScatterIcons = new List<IconDescr>
                {
                },
                WildIcons = new List<IconDescr>
                {
                },
                BonusIcons = new List<IconDescr>
                {
                },
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        protected override void DefineMapReels()
        {
            // Conditions are fetched when the mappings are defined and wrapped in activity
            // detectors, so each engine's activity follows its condition.
            var isBaseGameMode = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var isFreeSpinsMode = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode");
            // Engine 0 stays active in both the base game and free spins, because its detector
            // joins the two conditions with Or.
            var regularActivityEngineDetector = new ActivityConditionEngineAdapter(isBaseGameMode.Or(isFreeSpinsMode).ToResponseCondition());
            var reSpinsActivityEngineDetector = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode"));
            var doubleReSpinsActivityEngineDetector = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsDoubleReSpins"));
            // Returns false whatever the reels, current or previous values are. The column engines
            // 4, 8 and 12 use it, so they never count as active.
            var inactiveActivityEngineDetector = new FuncActivityEngineDetector((reels, cur, prev) => false);

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(1, 50), regularActivityEngineDetector)); // 0
            
            // Regular Re-Spins mode
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, reSpinsActivityEngineDetector)); // 1, 2, 3
            // Rows 0, 1 and 2 of the left four reels each get their own one-row engine; for
            // example, engine 2 covers x 0 to 3 at y 1.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, reSpinsActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, reSpinsActivityEngineDetector));
            // The fifth reel is a single 1 by 3 column at x 4.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, inactiveActivityEngineDetector));

            // RS LEFT
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector)); // 5, 6, 7
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, inactiveActivityEngineDetector));

            // RS RIGHT
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector)); // 9, 10, 11
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, doubleReSpinsActivityEngineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(9, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, inactiveActivityEngineDetector));
        }
    }
}
