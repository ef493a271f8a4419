/*
 * Drives the "fs_meter" scene node through state-machine events: either a reset event or an event
 * whose name is the counter value itself. The node is looked up lazily on first use, so the scene
 * must exist by then.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383FreeSpinsCounterController
    {
        public Slot383FreeSpinsCounterController(ISlotSceneProvider slotSceneProvider)
        {
            _node = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("fs_meter"));
        }

        public void Reset()
        {
            _node.Value.PostStateMachineEvent("spins_reset");
        }

        public System.Threading.Tasks.Task ResetAsync(System.Threading.CancellationToken token)
        {
            // The returned task carries the token through WithCancellation so that callers can
            // stop waiting.
            return _node.Value.PostStateMachineEventAsync("spins_reset", token).WithCancellation(token);
        }

        public void SetValue(long curValue)
        {
            // The number itself becomes the event name; for example, a value of 7 posts the event
            // "7".
            _node.Value.PostStateMachineEvent($"{curValue}");
        }
        private readonly Lazy<ControlNode> _node;
    }
}
