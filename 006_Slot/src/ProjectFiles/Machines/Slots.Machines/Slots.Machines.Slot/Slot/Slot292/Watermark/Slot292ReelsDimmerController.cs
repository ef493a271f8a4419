/*
 * Wraps one dimmer node in the slot scene, found by name on first use, and drives it through its
 * state machine. Posting "show" to the dimmer dims the reels, and posting "hide" reveals them
 * again. Both methods return the event's task and pass the token on.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292ReelsDimmerController
    {
        private readonly Lazy<AbstractNode> _dimmer;

        public Slot292ReelsDimmerController(ISlotSceneProvider slotSceneProvider, string dimmerObjectName)
        {
            _dimmer = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(dimmerObjectName));
        }

        public Task DimReelsAsync(CancellationToken token)
        {
            return _dimmer.Value.PostStateMachineEventAsync("show", token);
        }

        public Task ShowReelsAsync(CancellationToken token)
        {
            return _dimmer.Value.PostStateMachineEventAsync("hide", token);
        }
    }
}
