/*
 * Plays the wheel's scene animations by posting named state-machine events to five scene nodes.
 * Each node is looked up by id only on its first use, so the slot scene must be loaded before any
 * method runs. The whirl node takes show, transition and hide, the splash takes show, the two
 * shadows take show and default, and the indicator takes win, anim and default. The two Async
 * methods return the Task of the posted event to the caller.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public class Slot263WheelAnimationsController : ISlot263WheelAnimationsController
    {
        private readonly Lazy<ControlNode> _whirl;
        private readonly Lazy<ControlNode> _splash;
        private readonly Lazy<ControlNode> _indicator;
        private readonly Lazy<ControlNode> _innerShadow;
        private readonly Lazy<ControlNode> _outerShadow;

        public Slot263WheelAnimationsController(ISlotSceneProvider slotSceneProvider)
        {
            _splash = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("splash"));
            _whirl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("wheel_anim"));
            _indicator = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("indicator"));
            _innerShadow = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("shadow_wheel_0"));
            _outerShadow = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("shadow_wheel_1"));
        }

        public void ShowRotateAnim()
        {
            _whirl.Value.PostStateMachineEvent("show");
        }

        public Task ShowTransitionAnimAsync() => _whirl.Value.PostStateMachineEventAsync("transition");

        public void HideAnim()
        {
            _whirl.Value.PostStateMachineEvent("hide");
        }

        public void ShowChangeAnim()
        {
            _splash.Value.PostStateMachineEvent("show");
        }

        public void ShowInnerShadow()
        {
            _innerShadow.Value.PostStateMachineEvent("show");
        }

        public void ShowOuterShadow()
        {
            _outerShadow.Value.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Both shadows go back to their default state together, whichever of them was shown.
        /// </summary>
        public void HideShadows()
        {
            _innerShadow.Value.PostStateMachineEvent("default");
            _outerShadow.Value.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The mode number becomes part of the event name, so mode 2 posts win_2.
        /// </summary>
        public void ShowWin(int mode)
        {
            _indicator.Value.PostStateMachineEvent($"win_{mode}");
        }

        public Task ShowAnimAsync() => _indicator.Value.PostStateMachineEventAsync("anim");

        public void StopAnimations()
        {
            _indicator.Value.PostStateMachineEvent("default");
        }
    }
}
