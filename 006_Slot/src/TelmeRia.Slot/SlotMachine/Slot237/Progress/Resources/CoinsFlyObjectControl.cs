/*
 * Wraps the coins scene object that flies from a reel icon to an accumulator. GetFlyAction builds
 * one combined action that plays the "show" state while moving toward the target. The setters
 * change position and angle on the node's transform. The PostEvent methods forward state machine
 * events to the scene object, with or without waiting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Resources
{
    [SlotResource("slot/coins.object")]
    public class CoinsFlyObjectControl : UiControl, IFlyObjectControl
    {
        public CoinsFlyObjectControl(AbstractNode rootNode) : base(rootNode) { }

        public AbstractNode Node => this;

        public AbstractIntervalAction GetFlyAction(AbstractNode flyTarget)
        {
            var showAnimation = _sceneObject.GetStateMachineAction("show");
            // The move reuses this length, so the coin reaches the target exactly as the show
            // state finishes.
            var durationMs = showAnimation.DurationInMilliseconds;
            // The cast to int drops any fractional millisecond from the move duration.
            var moveAction = _sceneObject.GetMoveAction(flyTarget, (int)durationMs);
            // Adding a DelayAction of the same length keeps the parallel action running for at
            // least durationMs, even if the other parts end sooner.
            return new ParallelInterval(showAnimation, moveAction, new DelayAction(durationMs));
        }

        public void SetPosition(Vector2D position) => TransformModel.Position = position;

        public void SetAngle(float angle) => TransformModel.Angle = angle;

        public void PostEvent(string eventName) => _sceneObject.PostStateMachineEvent(eventName);

        public Task PostEventAsync(string eventName, CancellationToken token) =>
            _sceneObject.PostStateMachineEventAsync(eventName, token);
    }
}
