/*
 * Drives the re-spin panel in the slot scene by posting state machine events to the panel, its
 * counter and its counter label. The nodes are looked up lazily by name on first use. The counter
 * and label are found inside the panel, so accessing either one also resolves the panel. The names
 * come from virtual properties.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public class Slot326ReSpinPanelController : ISlot326ReSpinPanelController
    {
        private readonly Lazy<ControlNode> _panel;
        private readonly Lazy<AbstractTextRendererNode> _counter;
        private readonly Lazy<ControlNode> _counterText;

        protected virtual string CounterName => "respin_count";
        protected virtual string CounterTextName => "spins";
        protected virtual string PanelName => "respin_panel";

        public Slot326ReSpinPanelController(ISlotSceneProvider slotSceneProvider)
        {
            // The lookup waits until first use, so the slot scene has to be loaded by then. A
            // derived class can change PanelName, and because the lambda reads the property when
            // it runs, the derived value is the one used.
            _panel = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(PanelName));
            _counter =
                new Lazy<AbstractTextRendererNode>(() => _panel.Value.FindById<AbstractTextRendererNode>(CounterName));
            _counterText = new Lazy<ControlNode>(() => _panel.Value.FindById<ControlNode>(CounterTextName));
        }

        public void Show()
        {
            _panel.Value.PostStateMachineEvent("show");
        }

        public void UpdateCounter(int value)
        {
            _counter.Value.TextRenderer.Text = value.ToString();
            UpdateCounterText(value);
        }

        public void Hide()
        {
            _panel.Value.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posts the "update" event to the whole panel.
        /// </summary>
        public void PlayMultiplier()
        {
            _panel.Value.PostStateMachineEvent("update");
        }

        private void UpdateCounterText(int value)
        {
            // "spins" is always posted first and "spin" follows only for exactly 1, so the
            // singular state is the last one posted for a single re-spin.
            _counterText.Value.PostStateMachineEvent("spins");
            if (value == 1)
            {
                _counterText.Value.PostStateMachineEvent("spin");
            }
        }
    }
}
