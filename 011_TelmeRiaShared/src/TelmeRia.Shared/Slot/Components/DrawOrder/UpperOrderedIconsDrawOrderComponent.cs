using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.Components.DrawOrder
{
    // Draws the given icons above the others, each above the ones listed before it, on the static and the animated icons.
    internal class UpperOrderedIconsDrawOrderComponent : DefaultIconsDrawOrderComponent
    {
        public UpperOrderedIconsDrawOrderComponent(IList<int> icons) : base(icons, icons)
        {
        }

        protected override void CreateStaticIconsComparer()
        {
            _gameEnvironment.IconRenderObject.IconDrawOrderComparer = new UpperOrderedIconsComparer(_upperStaticIcons);
        }

        protected override void CreateAnimIconsComparer()
        {
            _gameEnvironment.AnimIconRenderObject.IconDrawOrderComparer = new UpperOrderedIconsComparer(_upperAnimIcons);
        }
    }
}
