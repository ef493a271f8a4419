using System.Collections.Generic;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Draw order of the icons of a machine of one reel engine with sticky icons: the sticky icons are drawn above all
    /// the others, then the given icons above the rest (as MultiEngineStickyIconsDrawOrderComponent does on every engine).
    /// </summary>
    internal class StickyIconsDrawOrderComponent : DefaultIconsDrawOrderComponent
    {
        private readonly IList<int> _stickyIndexes;

        public StickyIconsDrawOrderComponent(List<int> icons, params int[] stickyIndexes) : base(icons, icons)
        {
            _stickyIndexes = stickyIndexes;
        }

        protected override void CreateStaticIconsComparer()
        {
            _gameEnvironment.IconRenderObject.IconDrawOrderComparer = new StickyIconsComparer(_upperStaticIcons, _stickyIndexes);
        }

        protected override void CreateAnimIconsComparer()
        {
            _gameEnvironment.AnimIconRenderObject.IconDrawOrderComparer = new StickyIconsComparer(_upperAnimIcons, _stickyIndexes);
        }
    }
}
