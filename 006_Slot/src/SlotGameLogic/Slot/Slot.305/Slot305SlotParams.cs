/*
 * Sets up a multi-engine slot with fourteen reel engines of different shapes, all drawn inside one
 * 5x3 view. DefineSlotParams appends one parameter set per engine to Params. DefineMapReels
 * appends fourteen reel mappings in the same order. Each mapping places an engine's reels on a
 * rectangle of the view and ties it to an activity condition that the injected provider looks up
 * by name. The win-line provider is built from the same Params list, and the constructor fixes the
 * footer type and the global provider factory flag.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Lines;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot305
{
  internal class Slot305SlotParams : MultiEngineSlotParams
  {
    /// <summary>
    /// Source of the named response conditions; it is read only in DefineMapReels, which wraps them
    /// as activity conditions.
    /// </summary>
    private readonly IConditionProvider _conditionProvider;

    /// <summary>
    /// Every mapping is placed against this 5x3 view, and all rectangles below lie within its five
    /// columns and three rows.
    /// </summary>
    protected override Size ViewReelsSize => new Size(5, 3);

    public Slot305SlotParams(IConditionProvider conditionProvider)
      : base(-1, -1)
    {
      _conditionProvider = conditionProvider;
      FooterType = FooterType.WinFieldsAndAutoSpins;
      UseGlobalProviderFactory = true;
    }

    protected override MultiLineProvider CreateMultiLineProvider()
    {
      // Reuses another game's multi-line provider over Params, the list that DefineSlotParams
      // fills.
      return new Slot280MultiLineProvider(Params);
    }

    /// <summary>
    /// The order of the Add calls sets each engine's position in Params. Inserting or moving one
    /// shifts every later engine, and the fourteen-entry mapping list in DefineMapReels would need
    /// the same change.
    /// </summary>
    protected override void DefineSlotParams()
    {
      // Engine 0: 5x3 base game
      Params.Add(GetGameParams(5, 3));
      
      // Engines 1-3: 5x1 respin mini reels
      Params.Add(GetReSpinGameParams(5, 1));
      Params.Add(GetReSpinGameParams(5, 1));
      Params.Add(GetReSpinGameParams(5, 1));
      
      // Engine 4: 1x1 giant reel
      Params.Add(CreateGiantReelGameParams(1, 1));
      
      // Engines 5-6: 1x3 reels
      Params.Add(GetGameParams(1, 3));
      Params.Add(GetGameParams(1, 3));
      
      // Engines 7-13: 1x1 mini reels
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
      Params.Add(GetReSpinGameParams(1, 1));
    }

    /// <summary>
    /// Leaves scatter and wild icons at the DefaultGraphicsSlotParams defaults and clears only
    /// bonus icons. Each call makes fresh lists and a fresh naming convention, so no two engines
    /// share them.
    /// </summary>
    private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
    {
      return new DefaultGraphicsSlotParams
      {
        ReelCount = reelCount,
        LineCount = lineCount,
        BonusIcons = new List<IconDescr>(),
        ResourceConvention = new MultiEngineResourceNameConvention()
      };
    }

    /// <summary>
    /// Unlike GetGameParams, this also sets scatter and wild icons to empty lists, so these engines
    /// declare no scatter, wild or bonus icons.
    /// </summary>
    private DefaultGraphicsSlotParams GetReSpinGameParams(int reelCount, int lineCount)
    {
      return new DefaultGraphicsSlotParams
      {
        ReelCount = reelCount,
        LineCount = lineCount,
        ScatterIcons = new List<IconDescr>(),
        WildIcons = new List<IconDescr>(),
        BonusIcons = new List<IconDescr>(),
        ResourceConvention = new MultiEngineResourceNameConvention()
      };
    }

    /// <summary>
    /// Same shape as GetReSpinGameParams, except that it declares one scatter icon and one wild
    /// icon; the IconDescr arguments are passed through as given.
    /// </summary>
    private IGraphicsSlotParams CreateGiantReelGameParams(int reelCount, int lineCount)
    {
      return new DefaultGraphicsSlotParams
      {
        ReelCount = reelCount,
        LineCount = lineCount,
        ScatterIcons = new List<IconDescr> { new IconDescr(28, 1) },
        WildIcons = new List<IconDescr> { new IconDescr(44, 1) },
        BonusIcons = new List<IconDescr>(),
        ResourceConvention = new MultiEngineResourceNameConvention()
      };
    }

    /// <summary>
    /// Each mapping takes the engine's rectangle within the view, the view size, a win-lines
    /// mapping and the activity condition that decides when the mapping is in use. The four
    /// conditions are fetched once by key and shared, so a key the provider does not know affects
    /// every mapping that uses it.
    /// </summary>
    protected override void DefineMapReels()
    {
      // Activity conditions for different game modes
      var isBaseGameActivity = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGameMode"));
      var isFreeSpinsActivity = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsMode"));
      var isReSpinsActivity = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode"));
      var isGiantReelActivity = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsGiantReelMode"));

      // Base game - engine 0 (5x3)
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 0, 5, 3), 
        ViewReelsSize, 
        new WinLinesMapping(1, 50), 
        isBaseGameActivity));
      
      // Re-spins mini reels (engines 1-3)
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 0, 5, 1), 
        ViewReelsSize,
        WinLinesMapping.Wrong, 
        isReSpinsActivity));
      
      // Together with the mappings before and after it, this stacks three one-row strips at rows
      // 0, 1 and 2, each spanning all five columns.
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 1, 5, 1), 
        ViewReelsSize,
        WinLinesMapping.Wrong, 
        isReSpinsActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 2, 5, 1), 
        ViewReelsSize,
        WinLinesMapping.Wrong, 
        isReSpinsActivity));
      
      // Free spins (engines 4-6)
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(1, 0, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isFreeSpinsActivity));
      
      // These two free-spins strips take column 0 and column 4, each three rows tall; only the
      // left one gets a win-lines mapping other than Wrong.
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 0, 1, 3), 
        ViewReelsSize,
        new WinLinesMapping(1, 50), 
        isFreeSpinsActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(4, 0, 1, 3), 
        ViewReelsSize,
        WinLinesMapping.Wrong, 
        isFreeSpinsActivity));

      // Giant reel mode (engines 7-13)
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(1, 0, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      // The remaining six single cells fill rows 0 to 2 of column 0, then rows 0 to 2 of column 4,
      // next to the cell at column 1, row 0 above.
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 0, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 1, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(0, 2, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(4, 0, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(4, 1, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
      
      ReelMappings.Add(new MultiEngineReelMapping(
        new Rectangle(4, 2, 1, 1),
        ViewReelsSize,
        WinLinesMapping.Wrong,
        isGiantReelActivity));
    }
  }
}
