/*
 * Declares the 5-by-3 view and builds two parallel setups, one graphics-parameter entry per reel
 * area and one reel mapping per area. The base class calls DefineSlotParams and DefineMapReels.
 * The first two areas are full 5x3 grids: one used during the base game, one during free spins.
 * The other nine are five-wide, one-row strips used during respins: three strips for the non-red
 * respin mode and six for the red mode. Which area is active is decided by response conditions
 * that are looked up by name from the injected provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot336
{
    /// <summary>
    /// Both lists get eleven entries in the same order, two full grids followed by nine single-row
    /// strips, so adding or removing an area means changing both methods together.
    /// </summary>
    public class Slot336SlotParams : MultiEngineSlotParams
    {
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// The 5 reels by 3 lines size is both the rectangle and the size of the two full-grid
        /// mappings, and it matches the 5x3 graphics entries.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot336SlotParams(IConditionProvider conditionProvider)
            : base(-1, -1)
        {
            _conditionProvider = conditionProvider;
        }

        protected override void DefineSlotParams()
        {
          // Only this first 5x3 entry gets a scatter icon descriptor; every other entry keeps the
          // empty list created by GetSymbolGraphicsSlotParams.
          IGraphicsSlotParams symbolGraphicsSlotParams1 = GetSymbolGraphicsSlotParams(5, 3);
          symbolGraphicsSlotParams1.ScatterIcons = new List<IconDescr>()
          {
            new IconDescr(14, 1)
          };
          Params.Add(symbolGraphicsSlotParams1);
          Params.Add(GetSymbolGraphicsSlotParams(5, 3));
          // From here on, each entry has 5 reels and 1 line, one per single-row strip mapped in
          // DefineMapReels.
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));
          Params.Add(GetSymbolGraphicsSlotParams(5, 1));        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            // A new instance with its own empty lists is built on each call, so replacing
            // ScatterIcons on one entry leaves the others unchanged.
            return new SymbolIconsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>(),
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                ReelCount = reelCount,
                LineCount = lineCount
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            // These names must match conditions registered with the provider, and each adapter
            // turns a condition into the activity test for one mapping group.
            IResponseCondition<SpinResponse> isBaseGame = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGame");
            IResponseCondition<SpinResponse> isFreeGame = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpins");
            // A respin counts as active both while respins run and on the response that ends them,
            // so the respin strips stay active for that last response.
            IResponseCondition<SpinResponse> isRespin = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins")
                .Or(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsRsEnd")).ToResponseCondition();
            var engine0 = new ActivityConditionEngineAdapter(isBaseGame);
            var engine1 = new ActivityConditionEngineAdapter(isFreeGame);
            IResponseCondition<SpinResponse> isRedReSpinMode = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsRedReSpinMode");
            // Engine2 requires the red mode to be off and engine3 requires it to be on, so for any
            // respin response exactly one of the two strip groups is active.
            var engine2 = new ActivityConditionEngineAdapter(isRespin.And(isRedReSpinMode.GetInverted()).ToResponseCondition());
            var engine3 = new ActivityConditionEngineAdapter(isRespin.And(isRedReSpinMode).ToResponseCondition());

            // The value comes from the 3 rows and 5 reels of the view and is passed to
            // WinLinesMapping for both full-grid mappings.
            var mapSize = Utils.Pow(3, 5);

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, mapSize), engine0));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, mapSize), engine1));
            

            // Each rectangle is 5 wide and 1 tall; Y selects row 0, 1 or 2 of the view.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine2));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine2));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine2));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));
            // The red mode adds three more strips at X 5, to the right of the first five columns,
            // giving six strips in total against three for the non-red respin.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1), new Size(1, 5), WinLinesMapping.Wrong, engine3));        }
    }
}
