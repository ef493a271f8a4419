/*
 * Builds one Slot219SymbolIconModel on first request and returns that same model for every engine
 * index, because engineIndex is unused and ??= keeps the cached instance. Super symbols always
 * come from engine 0's parameters.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot178;
using ReelsEngine;


namespace TelmeRia.Slot.Slot.Slot219.IconModel
{
    internal class Slot219IconModelComponent : Slot178IconModelComponent
    {
        public Slot219IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            return _iconModel ??= new Slot219SymbolIconModel(_icons, _sceneProvider.SoundScene, _nameConvention, _multiEnvironment.MultiSlotParams.Params[0].SuperSymbols, _resourceConvention.AnimationName);
        }
    }
}
