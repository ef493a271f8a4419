/*
 * Switches the background between base-game and free-spins looks by posting a state-machine event
 * to the scene node "bg".
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361BackgroundController
    {
        private readonly Lazy<ControlNode> _background;
        private const string BackgroundNodeId = "bg";
        private const string BaseGameStateId = "bg";
        private const string FreeSpinStateId = "fs";

        public Slot361BackgroundController(ISlotSceneProvider sceneProvider)
        {
            // Lazy defers FindById to the first ChangeBackground call, so the scene must exist by
            // then.
            _background = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(BackgroundNodeId));
        }

        public void ChangeBackground(bool isFreeSpins)
        {
            _background.Value.PostStateMachineEvent(isFreeSpins ? FreeSpinStateId : BaseGameStateId);
        }
    }
}
