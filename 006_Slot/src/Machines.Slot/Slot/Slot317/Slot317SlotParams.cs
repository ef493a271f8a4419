/*
 * Lays out the reels of a five-engine slot on one 5x3 view. A main engine covers the whole grid,
 * three single-row engines cover columns 0–3 of rows 0, 1 and 2, and a single-column engine covers
 * column 4. DefineSlotParams and DefineMapReels fill Params and ReelMappings in the same engine
 * order. Each mapping's rectangle size matches that engine's reel and line counts. Response
 * conditions fetched by name decide which engines are active: the main one in base and free-spin
 * play, and the row engines in re-spins.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.IconEnumerator;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot317
{
    internal class Slot317SlotParams : MultiEngineSlotParams
    {
        private readonly Slot317IconsConfig _iconsConfig;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Every reel mapping below is placed within this view of 5 columns and 3 rows.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        /// <summary>
        /// The icons config is kept for CreateIconEnumerator, and the condition provider for
        /// DefineMapReels.
        /// </summary>
        public Slot317SlotParams(Slot317IconsConfig iconsConfig, IConditionProvider conditionProvider) : base(-1, -1)
        {
            _iconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
            FooterType = FooterType.Common;
            UseGlobalProviderFactory = true;
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot280MultiLineProvider(Params);
        }

        /// <summary>
        /// Each engine gets its own enumerator. It is built from the same sticky, sticky jackpot
        /// and fake sticky icon id sets and sized by that engine's columns and rows.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot317IconEnumerator(_iconsConfig.StickyIconsIds, _iconsConfig.StickyJackpotIconsIds, _iconsConfig.FakeStickyIconsIds, slotColumns, slotRows);
        }

        protected override void DefineSlotParams()
        {
            // Engine 0 is the full 5x3 grid. Engines 1–3 are 4x1 and engine 4 is 1x3, matching the
            // mappings added at the same index in DefineMapReels.
            Params.Add(GetGameParams(5, 3));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(4, 1));
            Params.Add(GetReSpinGameParams(1, 3));
        }

        /// <summary>
        /// Only BonusIcons is set here, so ScatterIcons and WildIcons keep the
        /// DefaultGraphicsSlotParams defaults. The re-spin params set both to empty lists.
        /// </summary>
        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        private DefaultGraphicsSlotParams GetReSpinGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        protected override void DefineMapReels()
        {
            var isBaseGame = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            var isFreeSpin = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode");

            // The main engine is active when the response is in base game mode or free-spins mode,
            // through the Or of the two conditions.
            var baseMode = new ActivityConditionEngineAdapter(isBaseGame.Or(isFreeSpin).ToResponseCondition());
            var regularMode = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode"));
            // This detector ignores its arguments and always returns false, so it never reports
            // engine 4 as active.
            var fs0 = new FuncActivityEngineDetector((reels, cur, prev) => false);

            // Rectangles are column, row, width, height. The 4x1 ones sit on rows 0, 1 and 2 of
            // columns 0–3, and the 1x3 one fills column 4, so engines 1–4 tile the view. Only the
            // main engine gets WinLinesMapping(1, 50); the others use WinLinesMapping.Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(1, 50), baseMode));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, regularMode));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, regularMode));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), ViewReelsSize, WinLinesMapping.Wrong, regularMode));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, fs0));
        }
    }
}
