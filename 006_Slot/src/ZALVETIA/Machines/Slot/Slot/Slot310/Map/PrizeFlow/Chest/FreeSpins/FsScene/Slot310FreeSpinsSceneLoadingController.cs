/*
 * Loads and unloads the free-spins scene. Loading creates the scene control for the configured
 * slot id, hands it to the scene holder, and then connects every registered scene controller to
 * it. Unloading disconnects them all from the held scene before the holder removes and disposes
 * it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene
{
    public class Slot310FreeSpinsSceneLoadingController
    {
        private readonly IList<IConnectibleSceneController> _sceneControllers;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot310SceneControlHolder _sceneHolder;
        private readonly int _slotId;

        public Slot310FreeSpinsSceneLoadingController(IList<IConnectibleSceneController> sceneControllers,
            ISlotUiControlFactory controlFactory,
            Slot310SceneControlHolder sceneHolder,
            int slotId)
        {
            _sceneControllers = sceneControllers;
            _controlFactory = controlFactory;
            _sceneHolder = sceneHolder;
            _slotId = slotId;
        }

        public async Task LoadFreeSpinsSceneAsync(CancellationToken token)
        {
            var scene = await _controlFactory.CreateAndInitializeAsync<Slot310FreeSpinsSceneControl>(token, _slotId);
            // The scene is placed in the holder before the controllers connect, so they find it
            // already attached under the slot holder.
            _sceneHolder.PutScene(scene);
            foreach (var controller in _sceneControllers)
            {
                controller.ConnectScene(scene);
            }
        }

        public Task UnloadFreeSpinsSceneAsync(CancellationToken token)
        {
            foreach (var controller in _sceneControllers)
            {
                // Disconnection has to come first, because RemoveScene sets Scene to null and
                // disposes the children.
                controller.DisconnectScene(_sceneHolder.Scene);
            }

            _sceneHolder.RemoveScene();
            
            return Task.CompletedTask;
        }
    }
}
