/*
 * Builds a FreeFallIconModel from the loaded icons scene, the sound scene, a name convention made
 * from the resource patterns, and the long icons.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot57
{
    internal class FreeFallIconModelComponent : DefaultIconModelComponent
    {
        public FreeFallIconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);
            // Runs only after _icons is assigned from the loaded scene.
            InitializeIcons();
            IIconNameConvention convention = new DefaultIconNameConvention(_slotParams.ResourceConvention.StaticIconNamePattern, _slotParams.ResourceConvention.AnimIconNamePattern);
            // The animation names are listed as anim1 then anim0.
            return new FreeFallIconModel(_icons, _sceneProvider.SoundScene, convention, _slotParams.LongIcons, new[]
            {"anim1", "anim0"});
        }
    }
}
