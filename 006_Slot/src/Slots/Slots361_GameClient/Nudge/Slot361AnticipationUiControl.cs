/*
 * Wraps the anticipator scene object and drives it through state-machine events for nudge and
 * anticipation effects. Each method picks a wild variant of the event when the given position
 * equals the middle position. Visible effects end with the "default" event, which is also what
 * Hide posts.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    [SlotResource("slot/anticipators/scene.object")]
    [NotUniquePerMoment(15)]
    public class Slot361AnticipationUiControl : UiControl
    {
        private ControlNode _sceneNode;

        private const string NudgeStateId = "nudge";
        private const string NudgeWildStateId = "nudge_wild";
        private const int WildAnticipationDuration = 3000;

        public Slot361AnticipationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The loaded scene object must be a ControlNode, or the cast throws; every other
            // method uses this field.
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void ShowNudgeAnticipation(Point pos)
        {
            _sceneNode.PostStateMachineEvent(pos.Equals(Slot361Constants.MiddlePosition) ? "anticipation_wild" : "anticipation");
        }

        public async Task ShowAnticipationAsync(Point pos, CancellationToken token)
        {
            _sceneNode.PostStateMachineEvent(pos.Equals(Slot361Constants.MiddlePosition) ? "anticipation_wild" : "loop");

            // Both normal completion and cancellation end in the "default" state; cancellation is
            // swallowed, so the returned task completes normally.
            try
            {
                await GameTimer.Wait(WildAnticipationDuration, token: token).WithCancellation(token);
                Hide();
            }
            catch (OperationCanceledException)
            {
                _sceneNode.PostStateMachineEvent("default");
            }
        }

        public void Hide()
        {
            _sceneNode.PostStateMachineEvent("default");
        }

        public async Task NudgeAsync(Point position, CancellationToken token)
        {
            var state = position.Equals(Slot361Constants.MiddlePosition) ? NudgeWildStateId : NudgeStateId;
            // The state event is awaited first, then a fixed wait of 100 follows, and both honour
            // the token.
            await _sceneNode.PostStateMachineEventAsync(state, token).WithCancellation(token);
            await GameTimer.Wait(100, token: token).WithCancellation(token);
        }
    }
}
