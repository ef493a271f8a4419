/*
 * Drives the jackpot scene node: the mode and the win animation are separate state-machine events
 * on one node, and the amount is written as comma-separated text into its child text renderer.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot287.Jackpot
{
    internal class Slot287JackpotController
    {
        private readonly Lazy<ControlNode> _jackpot;
        private readonly Lazy<AbstractTextRendererNode> _jackpotText;

        public Slot287JackpotController(ISlotSceneProvider scene)
        {
            _jackpot = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("jackpot"));
            // Searches inside the jackpot node, so the first text access also resolves that node.
            _jackpotText = new Lazy<AbstractTextRendererNode>(() => _jackpot.Value.FindById<AbstractTextRendererNode>("jackpot_0"));
        }
        public void SetRegularSpinsMode()
        {
            _jackpot.Value.PostStateMachineEvent("state_0");
        }
        public void SetReSpinsMode()
        {
            _jackpot.Value.PostStateMachineEvent("state_1");
        }
        public void StartWinAnimation()
        {
            _jackpot.Value.PostStateMachineEvent("state_1_win");
        }
        public void SetJackpotValue(long value)
        {
            _jackpotText.Value.TextRenderer.Text = value.ToCommaSeparatedString();
        }
    }
}
