/*
 * Moves the reel background node between left, right and regular re-spin frames by posting state
 * machine events to the scene node with id reels_bg.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinFrame
    {
        private const string ReelBgId = "reels_bg";
        private const string ShowBgLeftState = "bg_left";
        private const string ShowBgRightState = "bg_right";
        /// <summary>
        /// The node is looked up on first use, not at construction; if the lookup yields null, each
        /// Set call does nothing.
        /// </summary>
        private readonly Lazy<ControlNode> _reelBg; 

        public Slot339ReSpinFrame(ISlotSceneProvider sceneProvider)
        {
            _reelBg = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(ReelBgId));
        }

        public void SetLeftReSpinFrame()
        {
            _reelBg.Value?.PostStateMachineEvent(ShowBgLeftState);
        }

        public void SetRightReSpinFrame()
        {
            _reelBg.Value?.PostStateMachineEvent(ShowBgRightState);
        }

        public void SetRegularReSpinFrame()
        {
            _reelBg.Value?.PostStateMachineEvent("default");
        }
    }
}
