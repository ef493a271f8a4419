using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot83
{
    /// <summary>
    /// Icon model component whose icon model is a Slot83IconModel, so the cloning animations are
    /// registered when the model is created.
    /// </summary>
    internal class Slot83IconModelComponent : DefaultIconModelComponent
    {
        public Slot83IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);
            // Runs after _icons is assigned and before the model is constructed, because the model
            // constructor reads the animated icons at once.
            InitializeIcons();
            IIconNameConvention nameConvention = new DefaultIconNameConvention(_slotParams.ResourceConvention.StaticIconNamePattern,
                _slotParams.ResourceConvention.AnimIconNamePattern);

            // Only the configured animation name is passed as the base animation list, and the
            // cloning animations are added by the model itself.
            return new Slot83IconModel(_icons, _sceneProvider.SoundScene, nameConvention, _slotParams.LongIcons, _slotParams.ResourceConvention.AnimationName);
        }

    }
}
