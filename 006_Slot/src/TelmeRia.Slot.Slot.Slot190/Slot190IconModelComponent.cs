/*
 * Reuses the Slot155 icon model component but builds a Slot109IconModel from the first slot's
 * super symbols and one animation name. The model is created once and cached in _iconModel, and
 * that single model is returned for every engine index.
 */
using ReelsEngine;
using ReelsEngine.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot109;
using TelmeRia.Slot.Slot.Slot155;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190IconModelComponent : Slot155IconModelComponent
    {
        public Slot190IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }
        
        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            return _iconModel ?? (_iconModel = new Slot109IconModel(_icons,
                       _sceneProvider.SoundScene, _nameConvention,
                       _multiEnvironment.MultiSlotParams.Params[0].SuperSymbols,
                       new string[] { _resourceConvention.AnimationName }));
        }
    }
}
