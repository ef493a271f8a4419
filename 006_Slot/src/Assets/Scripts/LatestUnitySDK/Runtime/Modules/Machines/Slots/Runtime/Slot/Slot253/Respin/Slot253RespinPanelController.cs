/*
 * Drives the respin panel through state events. The "respin_panel" node is found lazily, and its
 * "respin_count" text is found inside it. The node names come from virtual properties. The lookups
 * run on first use rather than in the constructor, so a subclass's overrides take effect.
 */
namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    using System;
    using TelmeRia.Slot.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;

    internal class Slot253RespinPanelController : IRespinPanelController
    {
        private readonly Lazy<ControlNode>              _panel;
        private readonly Lazy<AbstractTextRendererNode> _counter;

        protected virtual string PanelName
        {
            get { return "respin_panel"; }
        }

        protected virtual string CounterName
        {
            get { return "respin_count"; }
        }

        public Slot253RespinPanelController(ISlotSceneProvider slotSceneProvider)
        {
            _panel = new Lazy<ControlNode>(
                () => slotSceneProvider.SlotScene.FindById<ControlNode>(PanelName));

            // The counter lookup goes through _panel.Value, so the first counter access also
            // resolves the panel.
            _counter = new Lazy<AbstractTextRendererNode>(
                () => _panel.Value.FindById<AbstractTextRendererNode>(CounterName));
        }

        public void Show()
        {
            _panel.Value.PostStateMachineEvent("show");
        }

        public void UpdateCounter(int value)
        {
            // The text is set before "update" is posted, so whatever that state plays already
            // shows the new count.
            _counter.Value.TextRenderer.Text = value.ToString();
            _panel.Value.PostStateMachineEvent("update");
        }

        public void Hide()
        {
            _panel.Value.PostStateMachineEvent("default");
        }
    }
}
