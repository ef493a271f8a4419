using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// Draw order of the icons on every reel engine of a multi-engine machine: the given icons are drawn above the others,
    /// both on the static icons and on the animated ones.
    /// </summary>
    internal class MultiEngineIconsDrawOrderComponent : DefaultIconsDrawOrderComponent
    {
        protected MultiEngineMachineEnvironment _multiEngineEnvironment;

        public MultiEngineIconsDrawOrderComponent(List<int> icons) : base(icons, icons)
        {
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);

            _multiEngineEnvironment = (MultiEngineMachineEnvironment)_gameEnvironment;
        }

        protected override void CreateStaticIconsComparer()
        {
            foreach (IReelsIconsObject iconsRenderObject in _multiEngineEnvironment.MultiIconRenderObjects)
            {
                iconsRenderObject.IconDrawOrderComparer = new DefaultIconsComparer(_upperStaticIcons);
            }
        }

        protected override void CreateAnimIconsComparer()
        {
            foreach (IReelsIconsObject animRenderObject in _multiEngineEnvironment.MultiAnimIconRenderObjects)
            {
                animRenderObject.IconDrawOrderComparer = new DefaultIconsComparer(_upperAnimIcons);
            }
        }
    }
}
