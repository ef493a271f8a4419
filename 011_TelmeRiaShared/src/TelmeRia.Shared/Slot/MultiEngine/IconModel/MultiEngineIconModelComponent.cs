using System.Collections.Generic;
using System.Collections.ObjectModel;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Slot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Shared.Slot.MultiEngine.IconModel
{
    /// <summary>
    /// The icon models of a multi engine slot: one per engine (the environment's MultiIconModels), made by
    /// <see cref="CreateCurrentIconModel"/> from the icons scene; the first engine's model is the slot's icon model.
    /// </summary>
    public abstract class MultiEngineIconModelComponent : DefaultIconModelComponent
    {
        protected IResourceNameConvention _resourceConvention;
        protected IIconNameConvention _nameConvention;

        protected MultiEngineIconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            _resourceConvention = _slotParams.ResourceConvention;
            _icons = _resourceFactory.Load<ContainerNode>(_resourceConvention.IconsSceneName);
            InitializeIcons();
            _nameConvention = new DefaultIconNameConvention(_resourceConvention.StaticIconNamePattern, _resourceConvention.AnimIconNamePattern);

            return DefineIconModel(MachineEnvironment as MultiEngineMachineEnvironment);
        }

        /// <summary>Makes each engine's icon model, keeps them in the environment and gives the first engine's.</summary>
        protected IIconModel DefineIconModel(MultiEngineMachineEnvironment multiEngineEnvironment)
        {
            var iconModels = new List<IIconModel>();
            for (int engineIndex = 0; engineIndex < multiEngineEnvironment.EnginesCount; engineIndex++)
            {
                iconModels.Add(CreateCurrentIconModel(engineIndex));
            }

            multiEngineEnvironment.MultiIconModels = new ReadOnlyCollection<IIconModel>(iconModels);
            return iconModels[0];
        }

        /// <summary>The icon model of the engine.</summary>
        protected abstract IIconModel CreateCurrentIconModel(int engineIndex);
    }
}
