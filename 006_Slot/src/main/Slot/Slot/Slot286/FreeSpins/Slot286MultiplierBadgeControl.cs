/*
 * Wraps the scene's multiplier badge: the "multiplier" panel receives state events, and its
 * "multiplier_txt" child shows the value. Both nodes are looked up on first use and then cached.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286MultiplierBadgeControl
    {
        private readonly Lazy<ControlNode> _freeSpinMultiplierPanel;
        private readonly Lazy<AbstractTextRendererNode> _freeSpinMultiplierText;

        public Slot286MultiplierBadgeControl(ISlotSceneProvider sceneProvider)
        {
            _freeSpinMultiplierPanel = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("multiplier"));

            // The text lookup reads the panel's Lazy first, so the panel search always happens
            // before it.
            _freeSpinMultiplierText = new Lazy<AbstractTextRendererNode>(
                () => _freeSpinMultiplierPanel.Value.FindById<AbstractTextRendererNode>("multiplier_txt"));
        }

        public void SetDefaultState()
        {
            _freeSpinMultiplierPanel.Value.PostStateMachineEvent("default");
        }

        public void SetShowState()
        {
            _freeSpinMultiplierPanel.Value.PostStateMachineEvent("show");
        }

        public void SetMultiplier(int count)
        {
            // Writes the plain integer; for example, 3 shows "3".
            _freeSpinMultiplierText.Value.TextRenderer.Text = count.ToString();
        }
    }
}
