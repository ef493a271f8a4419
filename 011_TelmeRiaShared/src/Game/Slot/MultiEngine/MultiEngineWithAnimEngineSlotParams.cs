/*
 * Slot parameters for a multi-engine machine that includes one animation engine. Every engine is
 * given the same single line model. Every engine other than the animation one gets taller reel
 * cells, so its icons are spaced apart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.MultiEngine
{
  internal abstract class MultiEngineWithAnimEngineSlotParams : MultiEngineSlotParams
  {
    private readonly int _animEngineIndex;

    protected virtual float DistanceBetweenIcons => 0.15f;

    protected MultiEngineWithAnimEngineSlotParams(
      int animEngineIndex,
      int slotColumns = -1,
      int slotRows = -1)
      : base(slotColumns, slotRows)
    {
      this._animEngineIndex = animEngineIndex;
    }

    public override ILineModel CreateLineModel(
      ContainerNode scene,
      IResourceFactory resourceFactory)
    {
      // Creates one line model from the scene and resources and hands that same instance to each
      // engine.
      this._lineModelProvider = new DefaultLineModelProvider();
      ILineModel mainLineModel = this._lineModelProvider.Create(scene, resourceFactory, this.ResourceConvention);
      List<ILineModel> iLineModelList = new List<ILineModel>(this.Params.Count);
      for (int index = 0; index < this.Params.Count; ++index)
        iLineModelList.Add(mainLineModel);
      this.MultiLineModels = new ReadOnlyCollection<ILineModel>((IList<ILineModel>) iLineModelList);
      // All entries are the same object, so returning the first returns the shared model.
      return iLineModelList[0];
    }

    protected override DefaultReelsConfig CreateReelsConfig(
      int engineIndex,
      ContainerNode iconHolder,
      Vector2D symbolSize,
      IGraphicsSlotParams currentParams)
    {
      // Only the height grows. With the default 0.15 spacing, a 200-unit-tall symbol becomes 230
      // for the other engines, while the animation engine keeps 200.
      if (engineIndex != this._animEngineIndex)
        symbolSize = new Vector2D(symbolSize.X, symbolSize.Y * (1f + this.DistanceBetweenIcons));
      return base.CreateReelsConfig(engineIndex, iconHolder, symbolSize, currentParams);
    }
  }
}
