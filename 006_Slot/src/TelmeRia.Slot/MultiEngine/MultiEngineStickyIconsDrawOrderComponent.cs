using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// Draw order of the icons on every reel engine of a multi-engine machine, with the sticky icons drawn above all the
    /// others and then the given icons above the rest.
    /// </summary>
    internal class MultiEngineStickyIconsDrawOrderComponent : MultiEngineIconsDrawOrderComponent
    {
        private readonly IList<int> _stickyIndexes;

        public MultiEngineStickyIconsDrawOrderComponent(List<int> icons, params int[] stickyIndexes) : base(icons)
        {
            _stickyIndexes = stickyIndexes;
        }

        protected override void CreateStaticIconsComparer()
        {
            foreach (IReelsIconsObject iconsRenderObject in _multiEngineEnvironment.MultiIconRenderObjects)
            {
                iconsRenderObject.IconDrawOrderComparer = CreateStickyIconsComparer(_upperStaticIcons, _stickyIndexes);
            }
        }

        protected override void CreateAnimIconsComparer()
        {
            foreach (IReelsIconsObject animRenderObject in _multiEngineEnvironment.MultiAnimIconRenderObjects)
            {
                animRenderObject.IconDrawOrderComparer = CreateStickyIconsComparer(_upperAnimIcons, _stickyIndexes);
            }
        }

        protected virtual IComparer<IconsInfo> CreateStickyIconsComparer(IList<int> upperDrawOrderIcons, IList<int> stickyIndexes)
        {
            return new StickyIconsComparer(upperDrawOrderIcons, stickyIndexes);
        }
    }
}
