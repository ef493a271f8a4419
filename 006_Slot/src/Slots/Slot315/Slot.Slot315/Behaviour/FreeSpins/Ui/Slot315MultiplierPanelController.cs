/*
 * Drives the multiplier panel node in the slot scene. It posts show, hide and anim events to the
 * panel's state machine and writes the multiplier text.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Ext;
using Slots.Common.Utils;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.Panels
{
    internal class Slot315MultiplierPanelController
    {
        private const string PanelId = "multiplier_panel";

        private readonly Lazy<ControlNode> _panel;
        private readonly Lazy<AbstractTextRendererNode> _value;

        public Slot315MultiplierPanelController(ISlotSceneProvider scene)
        {
            // Both nodes are looked up on first use, not in the constructor, so the scene only has
            // to be ready by the first call. The text node is searched for inside the panel.
            _panel = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(PanelId));
            _value = new Lazy<AbstractTextRendererNode>(() => _panel.Value.FindById<AbstractTextRendererNode>("txt_value"));
        }

        public void Show()
        {
            // Show clears the text, so a multiplier must be set again after showing.
            _value.Value.TextRenderer.Text = string.Empty;
            _panel.Value.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            _panel.Value.PostStateMachineEvent("hide");
        }

        public void Anim()
        {

            _panel.Value.PostStateMachineEvent("anim");

        }

        public void SetMultiplier(double value)
        {
            _value.Value.TextRenderer.Text = "x" + value.ToShortenedString(4);
        }
    }
}
