/*
 * Plays the win-line animation in the connected free-spins scene by posting the "win"
 * state-machine event to the node with id "winline". When no scene is connected, the call returns
 * an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene
{
    public class Slot310WinLineActionController : ISlot310WinLineActionController, IConnectibleSceneController
    {
        private AbstractNode _lineNode;

        public Task PlayWinLineAsync(CancellationToken token)
        {
            return _lineNode?.PostStateMachineEventAsync("win", token) ?? Task.CompletedTask;
        }

        public void ConnectScene(ContainerNode scene)
        {
            _lineNode = scene.FindById<AbstractNode>("winline");
        }

        public void DisconnectScene(ContainerNode scene)
        {
            _lineNode = null;
        }
    }
}
