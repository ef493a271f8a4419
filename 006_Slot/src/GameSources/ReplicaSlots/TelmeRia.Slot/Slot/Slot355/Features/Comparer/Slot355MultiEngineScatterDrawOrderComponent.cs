using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot355.Features.Comparer
{
    /// <summary>
    /// Custom component for scatter icons.
    /// When icons have the same X - order is ascending by Y. Otherwise order is descending by X.
    /// </summary>
    class Slot355MultiEngineScatterDrawOrderComponent : UpperOrderedMultiEngineIconsDrawOrderComponent
    {
        public Slot355MultiEngineScatterDrawOrderComponent(List<int> icons) : base(icons)
        {
        }

        protected override void CreateStaticIconsComparer()
        {
            foreach (IReelsIconsObject iconsObject in _multiEngineEnvironment.MultiIconRenderObjects)
                iconsObject.IconDrawOrderComparer =
                    new Slot355ScatterDrawOrderIconsComparer(_upperStaticIcons);
        }

        protected override void CreateAnimIconsComparer()
        {
            foreach (IReelsIconsObject iconsObject in _multiEngineEnvironment.MultiAnimIconRenderObjects)
                iconsObject.IconDrawOrderComparer =
                    new Slot355ScatterDrawOrderIconsComparer(_upperAnimIcons);
        }
    }
}
