/*
 * Wraps the fly-object scene resource, whose root node carries a state machine with show, hide and
 * win states. It builds the interval actions that play the show animation while moving the node to
 * a target.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly
{
    [DynamicSlotResource("slot/fly.object")]
    public class Slot336FlyObjectControl : UiControl
    {
        private ControlNode _internalStatesNode;

        public Slot336FlyObjectControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The root scene object is used directly as the state node; if it is not a ControlNode
            // the field stays null.
            _internalStatesNode = _sceneObject as ControlNode;
        }
        
        public Task WinAsync(CancellationToken token)
        {
            return _internalStatesNode.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public void HideAsync()
        {
            _internalStatesNode.PostStateMachineEvent("hide");
        }

        public AbstractIntervalAction GetShowFlyAction(AbstractNode origin, Vector2D destination)
        {
            var showIA = _internalStatesNode.GetAnimation("show");
            var durationMs = showIA.DurationInMilliseconds;
            var moveIA = new MoveToPosition(origin, destination, 0f).WithDuration(durationMs)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
            // The move is given the show animation's length, and the delay of the same length
            // keeps the parallel interval running for at least that time.
            return new ParallelInterval(showIA, moveIA, new DelayAction(durationMs));
        }

        public AbstractIntervalAction GetHideAction()
        {
            return new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("hide"), true);
        }
    }
}
