/*
 * Switches the scene background between the re-spins look and the base-game look by posting
 * state-machine events to the node with id "bg".
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293BackgroundController
    {
        private const string Background = "bg";
        /// <summary>
        /// Lazy, so the scene search runs once on first use and the result is cached; the
        /// constructor never touches the scene.
        /// </summary>
        private readonly Lazy<ControlNode> _background;

        public Slot293BackgroundController(ISlotSceneProvider scene)
        {
            _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(Background));
        }

        public void SetReSpinsBackground()
        {
            _background.Value.PostStateMachineEvent("rs_bg");
        }

        public void SetBaseGameBackground()
        {
            _background.Value.PostStateMachineEvent("default");
        }
    }
}
