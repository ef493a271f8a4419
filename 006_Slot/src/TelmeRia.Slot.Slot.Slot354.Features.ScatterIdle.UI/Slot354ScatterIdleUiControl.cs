/*
 * Scene control for the looping scatter object loaded from "slot/scatter_loop/scatter.object".
 * PlayIdleAnim returns an action that posts "show" to the object's state machine and then places
 * the control at the destination.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle.UI
{
    [NotUniquePerMoment(20)]
    [DynamicSlotResource("slot/scatter_loop/scatter.object")]
    public class Slot354ScatterIdleUiControl: UiControl
    {
        private ControlNode _internalStatesNode;
        
        public Slot354ScatterIdleUiControl(AbstractNode rootNode): base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The scene object is kept as a ControlNode so PlayIdleAnim can post state machine
            // events to it.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        /// <summary>
        /// Returns the action without running it, so the caller must start it. The move has zero
        /// duration, which puts the control straight at the destination.
        /// </summary>
        public AbstractIntervalAction PlayIdleAnim(Monosyne.Vector2D origin, Monosyne.Vector2D destination)
        {
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _internalStatesNode.PostStateMachineEvent("show");
                }, true),
                new Monosyne.Ext.Actions.Move.MoveToPosition(this, destination, 0f));
        }
    }
}
