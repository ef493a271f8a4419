/*
 * Describes a four-engine layout over a 5-reel by 3-row view: one full 5x3 engine and three 5x1
 * engines, one per view row. DefineSlotParams and DefineMapReels add entries in the same order, so
 * index 0 is the full grid and indices 1 to 3 are rows 0 to 2. The full engine is active in base
 * game or free spins mode, from two conditions looked up by name. The row engines all share the
 * injected detector.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot333
{
    public class Slot333SlotParams : MultiEngineSlotParams
    {
        private const int ReelsCount = 5;
        private const int LinesCount = 3;
        private readonly IConditionProvider _conditionProvider;
        private readonly IActivityEngineDetector _engineDetector;

        public Slot333SlotParams(
          IConditionProvider conditionProvider,
          IActivityEngineDetector engineDetector)
          : base(-1, -1)
        {
            this._conditionProvider = conditionProvider;
            this._engineDetector = engineDetector;
            // Set in the constructor so both flags are in place before the base class reads them.
            this.IsCustomFreeSpinsCounter = true;
            this.UseGlobalProviderFactory = true;
        }

        /// <summary>
        /// Every reel mapping below is placed inside this 5x3 view.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        /// <summary>
        /// Order matters: entry 0 is the 5x3 engine and entries 1 to 3 the single-row engines,
        /// matching the ReelMappings order.
        /// </summary>
        protected override void DefineSlotParams()
        {
            this.Params.Add((IGraphicsSlotParams)this.GetGameParams(5, 3));
            this.Params.Add((IGraphicsSlotParams)this.GetGameParams(5, 1));
            this.Params.Add((IGraphicsSlotParams)this.GetGameParams(5, 1));
            this.Params.Add((IGraphicsSlotParams)this.GetGameParams(5, 1));
        }

        /// <summary>
        /// The line provider is built from the four Params entries defined above.
        /// </summary>
        protected override MultiLineProvider CreateMultiLineProvider() => (MultiLineProvider)new Slot280MultiLineProvider(this.Params);

        protected override void DefineMapReels()
        {
            IResponseCondition<SpinResponse> condition1 = this._conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
            IResponseCondition<SpinResponse> condition2 = this._conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode");
            // Both conditions are combined with Or, so the full grid counts as active when either
            // mode holds.
            ActivityConditionEngineAdapter engineDetector = new ActivityConditionEngineAdapter((ICondition<SpinResponse, SpinResponse>)condition1.Or<SpinResponse, SpinResponse>((ICondition<SpinResponse, SpinResponse>)condition2).ToResponseCondition<SpinResponse>());
            // The full grid uses a 243-line mapping, which is 3 to the fifth power for five reels
            // of three rows.
            this.ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), this.ViewReelsSize, new WinLinesMapping(1, 243), (IActivityEngineDetector)engineDetector));
            // Rows 0, 1 and 2 each get a one-row rectangle, WinLinesMapping.Wrong, and the shared
            // injected detector.
            this.ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), this.ViewReelsSize, WinLinesMapping.Wrong, this._engineDetector));
            this.ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), this.ViewReelsSize, WinLinesMapping.Wrong, this._engineDetector));
            this.ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), this.ViewReelsSize, WinLinesMapping.Wrong, this._engineDetector));
        }

        /// <summary>
        /// Every engine uses an empty bonus-icon list and multi-engine resource naming; only the
        /// reel and line counts differ.
        /// </summary>
        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount) => new DefaultGraphicsSlotParams()
        {
            ReelCount = reelCount,
            LineCount = lineCount,
            BonusIcons = new List<IconDescr>(),
            ResourceConvention = (IResourceNameConvention)new MultiEngineResourceNameConvention()
        };
    }
}
