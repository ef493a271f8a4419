/*
 * Describes a multi-engine layout built from the shared 367 config and an extended config. The
 * first two engines use the full view size, one for base game and one for free spins. After them
 * come one 1x1 engine per respin cell, first for respins outside free spins, then for respins
 * inside free spins. DefineMapReels and DefineSlotParams add entries in the same order and the
 * same count, two plus the sums of both height lists. Each mapping is tied to a condition fetched
 * by name, so only the engines of the current game mode are active.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot379;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot367.Icons;
using TelmeRia.Slot.Slot.Slot414.Configs;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot414
{
   public class Slot414SlotParams : MultiEngineSlotParams
   {
      private readonly Slot367MainConfig _config;
      private readonly Slot414ExtendedConfig _extendedConfig;
      private readonly IConditionProvider _conditionProvider;
      private readonly IResponseProvider<SpinResponse> _responseProvider;

      /// <summary>
      /// Built anew from the config on every read, so it tracks the config's reel and line counts.
      /// It serves as both the rectangle and the size of the two full-view mappings.
      /// </summary>
      protected override Size ViewReelsSize { get => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount); }

      public Slot414SlotParams(Slot367MainConfig config, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider, Slot414ExtendedConfig extendedConfig) :
         base(-1, -1)
      {
         _config = config;
         _conditionProvider = conditionProvider;
         _responseProvider = responseProvider;
         _extendedConfig = extendedConfig;
         UseGlobalProviderFactory = true;
         FooterType = FooterType.WithoutExtraButtons;
            
         ReelCount = _config.ParamsConfig.ReelCount;
         LineCount = _config.ParamsConfig.LineCount;
         // Only the first free-spins icon counts as scatter and only the first wild icon as wild;
         // an empty config list throws on index 0.
         ScatterIcons = new List<IconDescr>
         {
            new IconDescr(_config.Icons.FreeSpinsIcons[0], 1)
         };
         WildIcons = new List<IconDescr>
         {
            new IconDescr(_config.Icons.WildIcons[0], 1)
         };
      }

      public override IResourceNameConvention CreateResourceConvention()
      {
         return new MultiEngineResourceNameConvention();
      }

      protected override MultiLineProvider CreateMultiLineProvider()
      {
         return new Slot379MultiLineProvider(Params);
      }

      protected override void DefineMapReels()
      {
         // The names must match conditions registered with the provider for these modes.
         var baseGameCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode");
         var freeSpinCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode");
         var reSpinCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");

         var baseGameDetector = new ActivityConditionEngineAdapter(baseGameCondition);
         var freeSpinDetector = new ActivityConditionEngineAdapter(freeSpinCondition);
         // Plain respins require free spins to be off, while the next detector requires them on.
         // The two respin groups can therefore reuse the same cells without both being active at
         // once.
         var reSpinDetector = new ActivityConditionEngineAdapter(reSpinCondition.And(freeSpinCondition.GetInverted()));
         var freeSpinReSpinDetector = new ActivityConditionEngineAdapter(reSpinCondition.And(freeSpinCondition));

         ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), 
            ViewReelsSize, 
            WinLinesMapping.Wrong,
            baseGameDetector));
         
         ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), 
            ViewReelsSize, 
            WinLinesMapping.Wrong,
            freeSpinDetector));
         
         // Each respin engine is one cell at column engineIndex + 1 and row r. For example,
         // RespinReelsHeight [3, 2] adds cells (1,0), (1,1), (1,2), (2,0) and (2,1).
         for (int engineIndex = 0; engineIndex < _config.RespinReelsHeight.Count; engineIndex++)
         {
            for (int r = 0; r < _config.RespinReelsHeight[engineIndex]; r++)
            {
               ReelMappings.Add(CreateMapping(engineIndex + 1, r, reSpinDetector));
            }
         }
         
         // Same cell layout as above, but active only during respins inside free spins.
         for (int engineIndex = 0; engineIndex < _extendedConfig.FreeSpinReSpinReelsHeight.Count; engineIndex++)
         {
            for (int r = 0; r < _extendedConfig.FreeSpinReSpinReelsHeight[engineIndex]; r++)
            {
               ReelMappings.Add(CreateMapping(engineIndex + 1, r, freeSpinReSpinDetector));
            }
         }
      }

      /// <summary>
      /// The engine index is not used, so every engine gets the same enumerator type with its own
      /// column and row counts.
      /// </summary>
      protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
      {
         return new Slot367IconEnumerator(_config, slotColumns, slotRows, _conditionProvider, _responseProvider);
      }

      protected override void DefineSlotParams()
      {
         Params.Add(GetSymbolGraphicsSlotParams(5, 5));
         Params.Add(GetSymbolGraphicsSlotParams(5, 5));

         // For example, respin heights [3, 2] and free-spin respin heights [4] give 5 + 4 = 9
         // single-cell params. With the two 5x5 entries that makes 11, the same as the number of
         // mappings.
         var count = _config.RespinReelsHeight.Sum() + _extendedConfig.FreeSpinReSpinReelsHeight.Sum();

         for (int i = 0; i < count; i++)
         {
            Params.Add(GetSymbolGraphicsSlotParams(1, 1));
         }
      }
      
      /// <summary>
      /// Maps a single view cell at (reel, line) to a 1x1 engine.
      /// </summary>
      private MultiEngineReelMapping CreateMapping(int reel, int line, ActivityConditionEngineAdapter detector)
      {
         return new MultiEngineReelMapping(new Rectangle(reel, line, 1, 1), new Size(1, 1), WinLinesMapping.Wrong, detector);
      }
      
      /// <summary>
      /// Each call returns a new params object with its own resource convention instance.
      /// </summary>
      private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
      {
         return new SymbolIconsSlotParams
         {
            ResourceConvention = new MultiEngineResourceNameConvention(),
            UseGlobalProviderFactory = true,
            FooterType = FooterType.WithoutExtraButtons,
            ReelCount = reelCount,
            LineCount = lineCount
         };
      }
   }
}
