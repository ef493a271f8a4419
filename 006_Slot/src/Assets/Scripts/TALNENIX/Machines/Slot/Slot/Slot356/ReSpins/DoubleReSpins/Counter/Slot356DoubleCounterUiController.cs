/*
 * Controls the shared double re-spin counter panel. It writes the remaining count, switches
 * between the singular and plural label, and posts update, default and completed events to the
 * panel. Nodes are resolved from the scene on first use.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter
{
    public class Slot356DoubleCounterUiController
    {
        private readonly Lazy<ControlNode> _node;
        private readonly Lazy<AbstractTextRendererNode> _text;
        private readonly Lazy<ControlNode> _remainingNode;

        private const int DefaultRsCount = 1;

        public Slot356DoubleCounterUiController(ISlotSceneProvider sceneProvider)
        {
            _node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("respin_panel_duo"));
            _text = new Lazy<AbstractTextRendererNode>(() => _node.Value.FindById<AbstractTextRendererNode>("respin_txt"));
            _remainingNode = new Lazy<ControlNode>(() => _node.Value.FindById<ControlNode>("respin_remaining"));
        }

        /// <summary>
        /// The value is applied at once. The returned task completes only after GameTimer.Wait(300)
        /// finishes or the token cancels it.
        /// </summary>
        public System.Threading.Tasks.Task SetValueAsync(string value, System.Threading.CancellationToken token)
        {
            SetValue(value);

            return GameTimer.Wait(300, token: token).WithCancellation(token);
        }

        public void SetValue(string value)
        {
            // The text is compared with "1": exactly "1" posts "spin", and anything else,
            // including "0" or "01", posts "spins".
            _remainingNode.Value.PostStateMachineEvent(value == DefaultRsCount.ToString() ? "spin" : "spins");
            _text.Value.TextRenderer.Text = value;
        }

        public void Update(string value)
        {
            _node.Value.PostStateMachineEvent("update");
            SetValue(value);
        }

        public void Default()
        {
            _node.Value.PostStateMachineEvent("default");
        }

        public void Completed()
        {
            _node.Value.PostStateMachineEvent("completed");
        }
    }
}
