/*
 * Wraps the highlight scene object and drives its state machine with "hide", "win" and "default"
 * events. WinAsync posts win, waits for the win animation's length, then posts default.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    [SceneResource("slot/highlight/highlight.object")]
    public class Slot361FooterHighlightUiControl : UiControl
    {
        private ControlNode _node;

        public Slot361FooterHighlightUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Every event method uses this node, so OnInitialize must have run first.
            _node = (ControlNode) _sceneObject;
        }

        public void Hide()
        {
            _node.PostStateMachineEvent("hide");
        }

        public void Win()
        {
            _node.PostStateMachineEvent("win");
        }

        public async Task WinAsync(CancellationToken token)
        {
            Win();
            // The cast to int drops the fraction, so a duration of 1499.7 ms waits 1499.
            await GameTimer.Wait((int) _node.GetAnimation("win").DurationInMilliseconds, FramePulse, token)
                .WithCancellation(token);
            Default();
            await Task.Yield();
        }

        public void Default()
        {
            _node.PostStateMachineEvent("default");
        }
    }
}
