/*
 * Gives the reel engine a Slot109IconModel built from the icons scene, the sound scene, the super
 * symbols and the animation-name convention, so super symbols get the custom action set.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109IconModelComponent : SymbolIconModelComponent
    {
        public Slot109IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel IconModel(IIconNameConvention nameConvention) => new Slot109IconModel(
            _icons,
            _sceneProvider.SoundScene,
            nameConvention,
            _slotParams.SuperSymbols,
            _slotParams.ResourceConvention.AnimationName);
    }
}
