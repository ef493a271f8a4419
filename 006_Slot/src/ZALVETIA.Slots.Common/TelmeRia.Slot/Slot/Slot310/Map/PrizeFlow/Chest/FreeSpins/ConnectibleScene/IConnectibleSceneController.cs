/*
 * Paired operations that attach and detach a ContainerNode scene. Both take the scene itself, so
 * callers must keep the reference in order to disconnect it later.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene
{
    /// <summary>
    /// Slot 310 connectible scene controller.
    /// </summary>
    public interface IConnectibleSceneController
    {
        void ConnectScene(ContainerNode scene);

        void DisconnectScene(ContainerNode scene);
    }
}
