/*
 * Switches the scene to its free-spins look by posting the "fs" event to both the slot_0 node and
 * the bg node. Lazy defers each breadth-first search until the first DoWorkAsync call and reuses
 * the found node on later runs. The work completes synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ChangeBackgroundToFreeSpinsWorker: IWorker
    {
        private readonly Lazy<ControlNode> _slotNode;
        private readonly Lazy<ControlNode> _background;
        
        public Slot370ChangeBackgroundToFreeSpinsWorker(ISlotSceneProvider sceneProvider)
        {
            _background = new Lazy<ControlNode>(() => sceneProvider.SlotScene.BfSearch<ControlNode>("bg"));
            _slotNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.BfSearch<ControlNode>("slot_0"));
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _slotNode.Value.PostStateMachineEvent("fs");
            _background.Value.PostStateMachineEvent("fs");
            return Task.CompletedTask;
        }
    }
}
