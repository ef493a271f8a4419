/*
 * Draw-order component that gives every icon render object, static and animated, a comparer built
 * from its configured list of upper icons.
 */
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.DrawOrder;

namespace TelmeRia.Slot.MultiEngine
{
  internal class UpperOrderedMultiEngineIconsDrawOrderComponent : MultiEngineIconsDrawOrderComponent
  {
    public UpperOrderedMultiEngineIconsDrawOrderComponent(List<int> icons)
      : base(icons)
    {
    }

    protected override void CreateStaticIconsComparer()
    {
      // Each static render object receives its own comparer instance built from the upper static
      // icon list.
      foreach (IReelsIconsObject multiIconRenderObject in this._multiEngineEnvironment.MultiIconRenderObjects)
        multiIconRenderObject.IconDrawOrderComparer = (IComparer<IconsInfo>) new UpperOrderedIconsComparer(this._upperStaticIcons);
    }

    protected override void CreateAnimIconsComparer()
    {
      // Animated render objects use the upper animated icon list instead.
      foreach (IReelsIconsObject multiAnimIconRenderObject in this._multiEngineEnvironment.MultiAnimIconRenderObjects)
        multiAnimIconRenderObject.IconDrawOrderComparer = (IComparer<IconsInfo>) new UpperOrderedIconsComparer(this._upperAnimIcons);
    }
  }
}
