/*
 * Makes the multi-engine icon model component take its icon models from Slot280IconModelStorage.
 * CreateIconModel sets the resource and name conventions and initializes the storage with them,
 * which loads every mapped icons scene. It then hands off to DefineIconModel. Per-engine models
 * are looked up in the storage by engine index.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Slot.Scene;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
    internal class Slot280IconModelComponent : MultiEngineIconModelComponent
    {
        private readonly Slot280IconModelStorage _iconModelStorage;

        public Slot280IconModelComponent(Slot280IconModelStorage iconModelStorage, ISlotSceneProvider sceneProvider)
            :base(sceneProvider)
        {
            _iconModelStorage = iconModelStorage;
        }

        protected override IIconModel CreateIconModel()
        {
            _resourceConvention = _slotParams.ResourceConvention;
            _nameConvention = new DefaultIconNameConvention(_resourceConvention.StaticIconNamePattern, _resourceConvention.AnimIconNamePattern);
            // This call fills each mapping's IconModel. Until it runs, CreateCurrentIconModel
            // returns null for every engine.
            _iconModelStorage.Initialize(_resourceFactory, _sceneProvider.SoundScene, _resourceConvention, _nameConvention);
            // The as cast gives null when the environment is not a MultiEngineMachineEnvironment,
            // and that null is passed on as is.
            var multiEngineEnvironment = MachineEnvironment as MultiEngineMachineEnvironment;
            return DefineIconModel(multiEngineEnvironment);
        }

        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            return _iconModelStorage.GetIconModel(engineIndex);
        }
    }
}
