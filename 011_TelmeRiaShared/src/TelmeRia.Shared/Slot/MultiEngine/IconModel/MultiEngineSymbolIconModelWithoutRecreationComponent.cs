using ReelsEngine;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Shared.Slot.MultiEngine.IconModel
{
    /// <summary>
    /// The icon model of a multi engine slot with super symbols whose engines show the same icons: one
    /// <see cref="SymbolIconModel"/> (with the first engine's super symbols), made once, serves every engine.
    /// </summary>
    public class MultiEngineSymbolIconModelWithoutRecreationComponent : MultiEngineIconModelComponent
    {
        private IIconModel _sharedIconModel;

        public MultiEngineSymbolIconModelWithoutRecreationComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            var multiEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            return _sharedIconModel ?? (_sharedIconModel = new SymbolIconModel(_icons, _sceneProvider.SoundScene, _nameConvention,
                multiEnvironment.MultiSlotParams.Params[0].SuperSymbols, _resourceConvention.AnimationName));
        }
    }
}
