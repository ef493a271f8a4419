using ReelsEngine;
using TelmeRia.Core.Icons;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// The icon model of slot 155 and the machines that use it (170, 189, 190): one <see cref="SymbolIconModel"/> with the
    /// first engine's super symbols, made once, serves every engine (<see cref="CreateCurrentIconModel"/> may be overridden).
    /// </summary>
    public class Slot155IconModelComponent : MultiEngineIconModelComponent
    {
        protected IIconModel _iconModel;

        public Slot155IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected MultiEngineMachineEnvironment _multiEnvironment => (MultiEngineMachineEnvironment)MachineEnvironment;

        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            return _iconModel ?? (_iconModel = new SymbolIconModel(_icons, _sceneProvider.SoundScene, _nameConvention,
                _multiEnvironment.MultiSlotParams.Params[0].SuperSymbols, _resourceConvention.AnimationName));
        }
    }
}
