/*
 * Describes the slot layout for a multi-engine setup of ten engines: a base-game engine, a
 * free-spins engine and eight small engines. DefineSlotParams and DefineMapReels fill two parallel
 * lists with ten entries each, in the same order, so an engine index picks both its parameters and
 * its reel mapping. The mappings are gated by response conditions fetched from the condition
 * provider. CreateIconEnumerator reads Params by that same index, so it relies on DefineSlotParams
 * having run first. It also picks which engines fill reels through the game's own symbol
 * enumerator.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot242;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Icons;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot390
{
    public class Slot390SlotParams : MultiEngineSlotParams
    {
        private readonly Slot390ParamsConfig _paramsConfig;
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot390MainConfig _config;
        
        /// <summary>
        /// Width is the configured reel count and height the configured line count, so the base and
        /// free-spins engines use the full view grid.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_paramsConfig.ReelCount, _paramsConfig.LineCount);

        public Slot390SlotParams(Slot390ParamsConfig paramsConfig, IConditionProvider conditionProvider, Slot390MainConfig config) 
            : base(-1, -1)
        {
            _paramsConfig = paramsConfig;
            _conditionProvider = conditionProvider;
            _config = config;

            // Icon id 12 is the scatter and icon id 1 is the wild; both lists hold a single entry.
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(12, 1)
            };

            WildIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };
        }

        /// <summary>
        /// Entries 0 and 1 get the full configured grid. Entries 2 to 9 get 5 reels of 1 row each.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetGameParams(_paramsConfig.ReelCount, _paramsConfig.LineCount));
            Params.Add(GetGameParams(_paramsConfig.ReelCount, _paramsConfig.LineCount)); //Free spins params

            const int engineReelCount = 5;
            const int engineRowCount = 1;
            
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
            Params.Add(GetGameParams(engineReelCount, engineRowCount));
        }

        /// <summary>
        /// Indexes here line up with DefineSlotParams: 0 is the base game, 1 is free spins, and 2
        /// to 9 are the small engines.
        /// </summary>
        protected override void DefineMapReels()
        {
            var isBaseGameModeCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(Slot390Constants.IsBaseGameMode);
            var isFreeSpinsCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(Slot390Constants.IsFreeSpinMode);
            // The eight small engines all share one detector built from this condition, so they
            // switch on and off together.
            var isReSpins = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");
            
            var baseGameModeActivityDetector = new ActivityConditionEngineAdapter(isBaseGameModeCondition);
            var freeSpinsGameModeActivityDetector = new ActivityConditionEngineAdapter(isFreeSpinsCondition);
            var disabledReelActivityDetector = new ActivityConditionEngineAdapter(isReSpins);

            var winLineCount = 50;
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, 
                new WinLinesMapping(1, winLineCount), baseGameModeActivityDetector)); //BaseGame
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, 
                new WinLinesMapping(1, winLineCount), freeSpinsGameModeActivityDetector)); //FreeSpins
            
            // Engine reels
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x, y)
            
            // Each small engine takes a rectangle 5 wide and 1 tall. Columns start at 0 for the
            // first four and at 5 for the last four, with rows 0 to 3 in each group. Together the
            // eight strips tile an area 10 wide by 4 tall.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x, y+1)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x, y+2)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 3, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x, y+3)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x+5, y)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x+5, y+1)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x+5, y+2)
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 3, 5, 1), new Size(1, 5), 
                WinLinesMapping.Wrong, disabledReelActivityDetector)); //(x+5, y+3)
        }

        /// <summary>
        /// Every engine except the free-spins engine (index 1) gets the game's symbol enumerator.
        /// That enumerator is built from the engine's own super symbols, the main config and
        /// CorrectFunction. Index 1 gets the default enumerator.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            if (engineIndex == 0 || engineIndex >= 2)
            {
                return new Slot390SymbolEnumerator(slotColumns, slotRows, Params[engineIndex].SuperSymbols, CorrectFunction, _config);
            }

            return new DefaultIconEnumerator(slotColumns, slotRows);
        }

        /// <summary>
        /// Bonus icon lists start empty, and every entry uses the multi-engine resource naming
        /// convention.
        /// </summary>
        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount) => new DefaultGraphicsSlotParams
        {
            ReelCount = reelCount,
            LineCount = lineCount,
            BonusIcons = new List<IconDescr>(),
            ResourceConvention = new MultiEngineResourceNameConvention()
        };
        
        /// <summary>
        /// The index argument is ignored. Each call returns a random icon drawn from the configured
        /// regular icons.
        /// </summary>
        private int CorrectFunction(int index) => Slot242Helper.GetRandomItem(_config.IconsConfig.RegularIcons);
    }
}
