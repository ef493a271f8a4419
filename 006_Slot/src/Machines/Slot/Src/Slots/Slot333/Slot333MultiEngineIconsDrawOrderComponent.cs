/*
 * Applies Slot333IconsComparer to every static and animated icon render object of a multi-engine
 * machine. The same icon list is used as the upper-draw set for both kinds, so listed icons sort
 * after the rest on every engine.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot333
{
    internal class Slot333MultiEngineIconsDrawOrderComponent : DefaultIconsDrawOrderComponent
    {
        protected MultiEngineMachineEnvironment _multiEngineEnvironment;

        /// <summary>
        /// The same list is passed as both the static and the animated upper-icon set.
        /// </summary>
        public Slot333MultiEngineIconsDrawOrderComponent(List<int> icons) : base((IList<int>)icons, (IList<int>)icons)
        {
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            // The comparer factories below read this field, so they depend on Load having run
            // first.
            this._multiEngineEnvironment = (MultiEngineMachineEnvironment)(object)this._gameEnvironment;
        }

        protected override void CreateStaticIconsComparer()
        {
            // Each render object gets its own comparer instance built from the static upper-icon
            // list.
            foreach (IReelsIconsObject multiIconRenderObject in (IEnumerable<IReelsIconsObject>)this._multiEngineEnvironment.MultiIconRenderObjects)
                multiIconRenderObject.IconDrawOrderComparer = (IComparer<IconsInfo>)new Slot333IconsComparer((IList<int>)this._upperStaticIcons);
        }

        protected override void CreateAnimIconsComparer()
        {
            // Same as the static case, but for animated render objects and the animated upper-icon
            // list.
            foreach (IReelsIconsObject multiAnimIconRenderObject in (IEnumerable<IReelsIconsObject>)this._multiEngineEnvironment.MultiAnimIconRenderObjects)
                multiAnimIconRenderObject.IconDrawOrderComparer = (IComparer<IconsInfo>)new Slot333IconsComparer((IList<int>)this._upperAnimIcons);
        }
    }
}
