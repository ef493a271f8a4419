/*
 * Drives the respin counter panel in the scene: show and hide it, and set two text fields from
 * integers. Every node is resolved lazily on first access. The panel is found by PanelName, and
 * its texts by CounterName and "value_txt". Because both names are virtual, a subclass can point
 * the controller at other nodes.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278RespinPanelController : IRespinPanelController
    {
        private readonly System.Lazy<Monosyne.Scene.V3.ControlNode> _panel;
        private readonly System.Lazy<Monosyne.Scene.V3.AbstractTextRendererNode> _counter;
        private readonly System.Lazy<Monosyne.Scene.V3.AbstractTextRendererNode> _maxCount;

        protected virtual string PanelName => "respin_panel";
        protected virtual string CounterName => "size_txt";

        public Slot278RespinPanelController(Scene.ISlotSceneProvider slotSceneProvider)
        {
            // The lambdas read the virtual names only on first access.
            _panel = new System.Lazy<Monosyne.Scene.V3.ControlNode>(() => slotSceneProvider.SlotScene.FindById<Monosyne.Scene.V3.ControlNode>(PanelName));
            _counter = new System.Lazy<Monosyne.Scene.V3.AbstractTextRendererNode>(() => _panel.Value.FindById<Monosyne.Scene.V3.AbstractTextRendererNode>(CounterName));
            _maxCount = new System.Lazy<Monosyne.Scene.V3.AbstractTextRendererNode>(() => _panel.Value.FindById<Monosyne.Scene.V3.AbstractTextRendererNode>("value_txt"));
        }

        public void Show()
        {
            _panel.Value.PostStateMachineEvent("show");
        }

        public void UpdateCounter(int value)
        {
            // Sets the text at once, with no state event.
            _counter.Value.TextRenderer.Text = value.ToString();
        }

        public void UpdateMaxCount(int value)
        {
            _maxCount.Value.TextRenderer.Text = value.ToString();
            // Only this setter posts "update"; UpdateWithoutAnimation writes the same text with no
            // event.
            _panel.Value.PostStateMachineEvent("update");
        }

        public void UpdateWithoutAnimation(int value)
        {
            _maxCount.Value.TextRenderer.Text = value.ToString();
        }

        public void Hide()
        {
            _panel.Value.PostStateMachineEvent("hide");
        }
    }
}
