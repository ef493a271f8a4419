/*
 * Switches the scene back to its base-game look by posting "bg" to the slot_0 node and "default"
 * to the bg node. Both nodes are found by breadth-first search inside Lazy, so the lookup runs on
 * the first DoWorkAsync call, and the scene must exist by then rather than at construction.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ChangeBackgroundToBaseGameWorker: IWorker
    {
        private readonly Lazy<ControlNode> _slotNode;
        private readonly Lazy<ControlNode> _background;
        
        public Slot370ChangeBackgroundToBaseGameWorker(ISlotSceneProvider sceneProvider)
        {
            _background = new Lazy<ControlNode>(() => sceneProvider.SlotScene.BfSearch<ControlNode>("bg"));
            _slotNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.BfSearch<ControlNode>("slot_0"));
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            _slotNode.Value.PostStateMachineEvent("bg");
            _background.Value.PostStateMachineEvent("default");
            return Task.CompletedTask;
        }
    }
}
