/*
 * Configures a slot with five reel engines: a 5 by 3 main grid plus four bonus engines.
 * DefineSlotParams declares each engine's reel and line counts. DefineMapReels maps rectangles of
 * the view grid to engines in the same index order, gating bonus engines on the IsReSpinsMode
 * condition and the main engine on an InActivityEngineDetector built over it. The main engine gets
 * its own icon enumerator; the others use the base one.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Common.LineModel;
using Monosyne;
using TelmeRia.Core.Lines;
using System.Collections.ObjectModel;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using Monosyne.Common.Content;
using Monosyne.Scene.Common;

namespace TelmeRia.Slot.Slot.Slot320
{
  public class Slot320SlotParams : MultiEngineSlotParams
  {
    private readonly IConditionProvider _conditionProvider;

    protected override Size ViewReelsSize => new Size(5,3);

    public Slot320SlotParams(IConditionProvider conditionProvider) : base(-1, -1)
    {
      _conditionProvider = conditionProvider;

      FooterType = FooterType.WinAndChoose;
      UseGlobalProviderFactory = true;

      // ReelCount 5 and LineCount 3 come from the width and height of ViewReelsSize.
      ReelCount = ViewReelsSize.Width;
      LineCount = ViewReelsSize.Height;

      _lineModelProvider = new DefaultLineModelProvider();
    }

    protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
    {
      // Only the main engine index gets the Slot221 enumerator; every other index falls back to
      // the base implementation.
      if (engineIndex != (int)ReelsEngineIndexes.Main)
        return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);

      IIconEnumerator engine = new Slot221IconEnumerator(ReelCount, LineCount);

      return engine;
    }

    protected override void DefineSlotParams()
    {
      // List position is the engine index. Entry 0 is the 5 by 3 main engine, entries 1 to 3 are 4
      // by 1 and entry 4 is 1 by 3, matching the mapping list in DefineMapReels.
      Params.Add(GetGameParams(5, 3));
      Params.Add(GetGameParams(4, 1));
      Params.Add(GetGameParams(4, 1));
      Params.Add(GetGameParams(4, 1));
      Params.Add(GetGameParams(1, 3));
    }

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

    public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
    {
      var line = _lineModelProvider.Create(scene, resourceFactory, new DefaultResourceNameConvention());
      // A line model is created on every call, but MultiLineModels is set only on the first call.
      // Later line models are returned without being stored.
      if (MultiLineModels == null)
      {
        MultiLineModels = new ReadOnlyCollection<ILineModel>(new List<ILineModel> { line });
      }

      return line;
    }

    protected override void DefineMapReels()
    {
      var activityReel = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode"));
      // The main mapping gets the InActivityEngineDetector over the respins detector, while each
      // bonus mapping uses the respins detector directly.
      var forceOtherReelDetector = new InActivityEngineDetector(new IActivityEngineDetector[] { activityReel });

      // The main mapping covers the whole 5 by 3 view with win lines mapping (1, 50); the bonus
      // mappings use WinLinesMapping.Wrong.
      ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(1, 50), forceOtherReelDetector));
      // Rows 0, 1 and 2 of the first four columns each map to their own engine. The fifth column,
      // three rows tall, is mapped to the last engine.
      ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 4, 1), new Size(1, 4), WinLinesMapping.Wrong, activityReel));
      ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 4, 1), new Size(1, 4), WinLinesMapping.Wrong, activityReel));
      ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 4, 1), new Size(1, 4), WinLinesMapping.Wrong, activityReel));
      ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(4, 0, 1, 3), new Size(3, 1), WinLinesMapping.Wrong, activityReel));
    }
  }
}
