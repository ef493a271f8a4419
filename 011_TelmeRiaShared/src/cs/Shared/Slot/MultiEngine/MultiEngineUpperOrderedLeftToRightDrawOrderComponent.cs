/*
 * Gives each engine's static and animated icon render objects its own
 * UpperOrderedLeftToRightIconsComparer, built from the base class's upper icon lists; the icons
 * list passed to the constructor goes straight to the base.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Slot.MultiEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    internal class MultiEngineUpperOrderedLeftToRightDrawOrderComponent : UpperOrderedMultiEngineIconsDrawOrderComponent
    {
        public MultiEngineUpperOrderedLeftToRightDrawOrderComponent(List<int> icons) : base(icons)
        {
        }

        protected override void CreateStaticIconsComparer()
        {
            // A new comparer is made per render object, so no comparer instance is shared between
            // engines.
            foreach (var ic in _multiEngineEnvironment.MultiIconRenderObjects)
            {
                ic.IconDrawOrderComparer = new UpperOrderedLeftToRightIconsComparer(_upperStaticIcons);
            }
        }

        protected override void CreateAnimIconsComparer()
        {
            foreach (var ic in _multiEngineEnvironment.MultiAnimIconRenderObjects)
            {
                ic.IconDrawOrderComparer = new UpperOrderedLeftToRightIconsComparer(_upperAnimIcons);
            }
        }
    }
}
