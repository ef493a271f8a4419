/*
 * Shows or hides the free-spins panel node in the slot scene. Showing asks the data provider for
 * the new free-spin values, chooses the one-value or two-value state and writes each value as
 * shortened text into its node. Hiding posts the default state.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275FreeSpinsPanelController : ISlot275FreeSpinsPanelController
    {
        const string PanelName = "repeat_panel";
        const string SingleValuePattern = "value_0";
        const string MultiValuePattern = "value_1";
        readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;
        readonly Lazy<ControlNode> _panel;

        public Slot275FreeSpinsPanelController(ISlotSceneProvider sceneProvider, ISlot275FreeSpinsPanelDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            _panel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(PanelName));
        }

        public void SetEnabled(bool enable)
        {
            if (enable)
                Show();
            else
                Hide();
        }

        void Show()
        {
            var values = _dataProvider.GetNewFreeSpinValues();

            // With an empty list nothing is posted or written, so the panel keeps whatever state
            // it had before.
            if (values.Count == 1)
            {
                // The interpolation gives the literal state name win_0. The two-value branch gives
                // win_1.
                _panel.Value.PostStateMachineEvent($"win_{0}");
                _panel.Value.FindById<TextRendererNode>(SingleValuePattern).TextLineRenderer.Text = FormatValue(values[0]);
            }
            else if (values.Count > 1)
            {
                // Only the first two values are shown; any values after index 1 are ignored.
                _panel.Value.PostStateMachineEvent($"win_{1}");
                _panel.Value.FindById<TextRendererNode>(SingleValuePattern).TextLineRenderer.Text = FormatValue(values[0]);
                _panel.Value.FindById<TextRendererNode>(MultiValuePattern).TextLineRenderer.Text = FormatValue(values[1]);
            }
        }

        string FormatValue(double value)
        {
            return value.ToShortenedString(3, 1, "#.#");
        }

        void Hide()
        {
            _panel.Value.PostStateMachineEvent("default");
        }
    }
}
