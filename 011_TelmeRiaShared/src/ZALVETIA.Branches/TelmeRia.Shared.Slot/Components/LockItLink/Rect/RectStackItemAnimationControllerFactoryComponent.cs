/*
 * Creates animation controllers for rectangular stack items. For each item it awaits a resource
 * bundle matching the item's bounds size from the resource manager. It then wraps the bundle with
 * the main reel engine's configuration and attaches it under the scene's "lock_it_link_holder"
 * node. Initialize must run first, because it supplies the environment and the holder.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    class RectStackItemAnimationControllerFactoryComponent : SlotComponent, IRectStackItemAnimationControllerFactory
    {
        private MultiEngineMachineEnvironment _machineEnvironment;
        private readonly RectBoundleResourceManager _resourceManager;

        private ContainerNode _stacksHolder;

        public RectStackItemAnimationControllerFactoryComponent(
            RectBoundleResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public override void Initialize()
        {
            base.Initialize();

            _machineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _stacksHolder = _machineEnvironment.GameScene.FindById<ContainerNode>("lock_it_link_holder");
        }

        public async Task<IRectStackItemAnimationController> CreateAsync(RectLockItLinkStackItem item, CancellationToken token)
        {
            // Nothing is created or attached until the bundle arrives; the token is passed on to
            // TakeAsync.
            var resources = await _resourceManager.TakeAsync(item.Bounds.Size(), token);
            var result = new RectStackItemAnimationController(resources, item, _machineEnvironment.ReelEngine.ReelConfig, _stacksHolder);
            // Attaches the bundle to the holder and finds its reel holder before the caller can
            // request any action.
            result.Initialize();
            return result;
        }
    }
}
