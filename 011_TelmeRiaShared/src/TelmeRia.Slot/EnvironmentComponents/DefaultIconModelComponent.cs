/*
 * Loads the icons scene named by the resource convention, initializes it, and wraps it in a
 * DefaultIconModel stored on MachineEnvironment.IconModel. Load must run first to supply the
 * resource factory and slot params. Unload deinitializes the loaded node and drops the factory,
 * and Dispose releases the node.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Monosyne.Utils;

namespace TelmeRia.Slot.EnvironmentComponents
{
    public class DefaultIconModelComponent : EnvironmentComponent
    {
        protected IResourceFactory _resourceFactory;
        protected IGraphicsSlotParams _slotParams;
        protected ContainerNode _icons;
        protected readonly ISlotSceneProvider _sceneProvider;

        public DefaultIconModelComponent(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public override void ProcessEnvironment()
        {
            // CreateIconModel overwrites this with the loaded scene, so Unload and Dispose act on
            // that scene unless an override skips the assignment.
            _icons = MachineEnvironment.IconRenderObject?.Node as ContainerNode;
            MachineEnvironment.IconModel = CreateIconModel();
        }

        public override void Load(LoadContext context)
        {
            _resourceFactory = context.ResourceFactory;
            _slotParams = context.SlotParams;
        }

        public override void Unload(LoadContext context)
        {
            if (_icons != null)
            {
                _icons.Deinitialize();
            }
            _resourceFactory = null;
        }

        public void InitializeIcons()
        {
            _icons.Initialize();
        }

        public override void Dispose()
        {
            // No null check here, unlike Unload, so _icons must already be set.
            _icons.Release();
        }

        protected virtual IIconModel CreateIconModel()
        {
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);

            InitializeIcons();

            IIconNameConvention iconNameConvention = new DefaultIconNameConvention(
                _slotParams.ResourceConvention.StaticIconNamePattern,
                _slotParams.ResourceConvention.AnimIconNamePattern);

            // The model receives a single animation name, the one from the resource convention.
            return new DefaultIconModel(_icons, _sceneProvider.SoundScene, iconNameConvention, _slotParams.LongIcons, new string[] { _slotParams.ResourceConvention.AnimationName });
        }
    }
}
