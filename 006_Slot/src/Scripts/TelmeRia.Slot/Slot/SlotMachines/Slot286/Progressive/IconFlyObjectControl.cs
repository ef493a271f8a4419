/*
 * Wraps a scene node loaded from the icon object resource as a flying icon that a fly processor
 * can place, rotate and animate toward a target. SetFlyDuration must be called before
 * GetFlyAction, because both the move and the delay read that field. Both event methods do
 * nothing.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot237.Progress.Resources;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    [DynamicSlotResource("slot/stickyicons/icon_{0}.object")]
    public class IconFlyObjectControl : UiControl, IFlyObjectControl
    {
        private int _flyDuration;

        public AbstractNode Node => this;

        public IconFlyObjectControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetFlyDuration(int duration)
        {
            _flyDuration = duration;
        }

        public AbstractIntervalAction GetFlyAction(AbstractNode flyTarget)
        {
            var moveAction = Node.GetMoveAction(flyTarget, _flyDuration);
            // Running the move alongside a delay of equal length keeps the combined action from
            // ending before the duration has passed, even if the move action is shorter.
            return new ParallelInterval(moveAction, new DelayAction(_flyDuration));
        }

        public void SetPosition(Vector2D position)
        {
            Node.TransformModel.Position = position;
        }

        public void SetAngle(float angle)
        {
            Node.TransformModel.Angle = angle;
        }

        public void PostEvent(string eventName)
        {
        }

        public Task PostEventAsync(string eventName, System.Threading.CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
