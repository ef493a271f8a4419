/*
 * Drives the scene node "dragon_fly" by posting state machine events: "show" returns a task tied
 * to the token, and "default" is posted without waiting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins
{
    public class Slot356DragonAnimationUiController
    {
        private readonly Lazy<ControlNode> _node;
        
        public Slot356DragonAnimationUiController(ISlotSceneProvider sceneProvider)
        {
            // Lazy defers the scene lookup to the first ShowAsync or Default call, so the scene
            // needn't exist yet at construction.
            _node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("dragon_fly"));
        }
        
        public Task ShowAsync(CancellationToken token)
        {
            var showAsync = _node.Value.PostStateMachineEventAsync("show", token);
            return showAsync.WithCancellation(token);
        }

        public void Default()
        {
            _node.Value.PostStateMachineEvent("default");
        }
    }
}
