using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The icon model component whose model is a <see cref="RightIconModel"/>: the icons scene is loaded as by
    /// <see cref="DefaultIconModelComponent"/>.
    /// </summary>
    public class RightIconModelComponent : DefaultIconModelComponent
    {
        public RightIconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);

            InitializeIcons();

            IIconNameConvention iconNameConvention = new DefaultIconNameConvention(
                _slotParams.ResourceConvention.StaticIconNamePattern,
                _slotParams.ResourceConvention.AnimIconNamePattern);

            return new RightIconModel(_icons, _sceneProvider.SoundScene, iconNameConvention, _slotParams.ResourceConvention.AnimationName);
        }
    }
}
