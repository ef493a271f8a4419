/*
 * Wraps the fly object resource as a UI control. The control can be placed at a position and
 * driven through its root node's state machine, either fire-and-forget or awaited with
 * cancellation. It can also supply an interval action that moves it to a target node over a given
 * duration.
 */
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    [SlotResource("slot/sticky_icons/fly.object")]
    [NotUniquePerMoment(30)]
    public class Slot366FlyControl : UiControl
    {
        protected readonly ControlNode RootControlNode;
        public AbstractNode Node => this;
        public Slot366FlyControl(AbstractNode rootNode) : base(rootNode)
        {
            // The root node is cast to ControlNode, so a root of any other type throws
            // InvalidCastException here.
            RootControlNode = (ControlNode) rootNode;
        }

        public void SetPosition(Vector2D position)
        {
            TransformModel.Position = position;
        }

        public void SetState(string eventName)
        {
            RootControlNode.PostStateMachineEvent(eventName);
        }

        public Task SetStateAsync(string eventName, CancellationToken token)
        {
            // The posted event is awaited with the token, and WithCancellation also lets the
            // caller's await end on cancellation.
            return RootControlNode.PostStateMachineEventAsync(eventName, token)
                .WithCancellation(token);
        }

        public AbstractIntervalAction GetFlyAction(AbstractNode flyTarget, int duration)
        {
            var move = RootControlNode.GetMoveAction(flyTarget, duration);
            // The DelayAction has the same duration as the move and runs in parallel with it,
            // padding the combined action to the full duration.
            return new ParallelInterval(move, new DelayAction(duration));
        }
    }
}
