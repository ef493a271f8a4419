/*
 * Creates the game's icon model. It loads the icons scene named by the resource convention, builds
 * a name convention from the static and animated name patterns, and returns a
 * JekyllsJackpotIconModel that also uses the provider's sound scene.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotIconModelComponent : DefaultIconModelComponent
    {
        public JekyllsJackpotIconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            // The scene is stored in the inherited _icons field before InitializeIcons runs and
            // before the model is built from it.
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);
            InitializeIcons();

            IIconNameConvention nameConvention = new DefaultIconNameConvention(
                _slotParams.ResourceConvention.StaticIconNamePattern,
                _slotParams.ResourceConvention.AnimIconNamePattern);

            return new JekyllsJackpotIconModel(_icons, _sceneProvider.SoundScene, _slotParams, nameConvention);
        }
    }
}
