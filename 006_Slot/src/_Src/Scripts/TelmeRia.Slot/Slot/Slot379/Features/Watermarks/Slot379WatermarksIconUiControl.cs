/*
 * Loads the fly icon scene object as a UI control and builds its flight. FlyAnimation moves a node
 * to the centre of a destination node over the given duration with linear interpolation. The
 * "show" state event is posted alongside the move, and the "default" state event is posted once
 * both have finished. InitializeComponents must run before FlyAnimation plays, because the state
 * events go through the node it stores.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot379.Features.Watermarks
{
    [NotUniquePerMoment(25)]
    [DynamicSlotResource("slot/fly_icon/icon_fly.object")]
    public class Slot379WatermarksIconUiControl : UiControl
    {
        private ControlNode _internalStatesNode;

        public Slot379WatermarksIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast leaves the field null if the root object is not a ControlNode, and the
            // state events would then fail when the animation runs.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        public AbstractIntervalAction FlyAnimation(AbstractNode origin, AbstractNode destination, int flyDuration)
        {
            // The collector passes the control itself as origin, so the icon moves from its reel
            // cell to the target.
            var move = new MoveToObjectCenter(origin, destination).WithDuration(flyDuration).WithInterpolateFunction(Vector2D.LinearInterpolation);
            var switchState = new FuncIntervalAction(() =>
            {
                _internalStatesNode.PostStateMachineEvent("show");
            }, true);

            // Because the "default" event comes after the parallel step, the icon keeps the "show"
            // state for the whole flight and is reset only on arrival.
            return new SequenceInterval(
                new ParallelInterval(
                    move, 
                    switchState),
                new FuncIntervalAction(() =>
                {
                    _internalStatesNode.PostStateMachineEvent("default");
                }, true)
            );
        }
    }
}
