/*
 * UI control for one highlight frame scene object, driven by posting the events "hide", "win" and
 * "default" to its node's state machine. The async forms can be awaited and cancelled through the
 * token. Hide and Win post their event without waiting for it to finish.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight
{
    [SceneResource("game385/slot/highlight/highlight.object")]
    [NotUniquePerMoment(6)]
    public class Slot385HighlightFrameUiControl : UiControl
    {
        private ControlNode _node;

        public Slot385HighlightFrameUiControl(AbstractNode rootNode) : base(rootNode)
        {
            // The scene object must be a ControlNode; otherwise this cast throws
            // InvalidCastException and the control cannot be built.
            _node = (ControlNode)_sceneObject;
        }

        public Task HideAsync(CancellationToken token)
        {
            return _node.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        public Task WinAsync(CancellationToken token)
        {
            return _node.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public Task DefaultAsync(CancellationToken token)
        {
            return _node.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        public void Hide()
        {
            _node.PostStateMachineEvent("hide");
        }
        public void Win()
        {
            _node.PostStateMachineEvent("win");
        }

        /// <summary>
        /// Adds nothing beyond the base initialization.
        /// </summary>
        protected override void InitializeComponents()
        {

            base.InitializeComponents();
        }
    }
}
