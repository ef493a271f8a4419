/*
 * Drives the slot scene node with id "transition" through its state machine: ShowAsync posts the
 * "transition" event and returns a task for it, while Default posts "default" without waiting.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;
using System.Threading;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot340.FreeSpins
{
    public class Slot340FreeSpinsTransitionController
    {
        private readonly Lazy<ControlNode> _transitionNode;

        public Slot340FreeSpinsTransitionController(ISlotSceneProvider slotSceneProvider)
        {
            _transitionNode = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>("transition")
            );
        }

        public Task ShowAsync(CancellationToken token)
        {
            // The token goes to the post itself and is attached again through WithCancellation on
            // the returned task.
            var task = _transitionNode.Value.PostStateMachineEventAsync("transition", token);

            return task.WithCancellation(token);
        }

        public void Default()
        {
            _transitionNode.Value.PostStateMachineEvent("default");
        }
    }
}
