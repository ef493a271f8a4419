/*
 * Switches the scene background between its regular and free-spin looks by posting a state machine
 * event to one scene node. The node is looked up by id lazily, on the first ChangeBackground call,
 * so the scene only has to be available by then.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using System;

namespace TelmeRia.Slot.Slot.Slot408.Background
{
    public class Slot408BackgroundController
    {
        private readonly string _regularBackground;
        private readonly string _freeSpinsBackground;
        private readonly Lazy<Monosyne.Scene.V3.ControlNode> _background;

        public Slot408BackgroundController(ISlotSceneProvider sceneProvider,
            string backgroundId,
            string regularBackground,
            string freeSpinsBackground)
        {
            _regularBackground = regularBackground;
            _freeSpinsBackground = freeSpinsBackground;

            // The lookup result is cached by Lazy, so later calls reuse the node found the first
            // time.
            _background = new Lazy<Monosyne.Scene.V3.ControlNode>(() =>
                sceneProvider.SlotScene.FindById<Monosyne.Scene.V3.ControlNode>(backgroundId));
        }

        public void ChangeBackground(bool isFreeSpins)
        {
            // The event name is one of the two strings given to the constructor; true selects the
            // free-spins one.
            _background.Value.PostStateMachineEvent((isFreeSpins) ? _freeSpinsBackground : _regularBackground);
        }
    }
}
