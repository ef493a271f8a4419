/*
 * Wraps a sticky-icon scene object and drives its animation state machine. The three To methods
 * post state events, and the Done events of the enter actions of the "transition" and
 * "transition_out" states are turned into TransitedIn and TransitedOut.
 */
using System;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot261.StickyIcons
{
    [SlotResource("slot/stickyicon/scene.object")]
    [NotUniquePerMoment(20)]
    public class Slot261StickyIcon : UiControl, IMovableIcon
    {
        private ControlNode _controlNode;

        public event Action TransitedIn;
        public event Action TransitedOut;
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }

        public Slot261StickyIcon(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The scene object and each state's enter action are cast directly, so a different
            // type throws during initialization.
            _controlNode = (ControlNode) _sceneObject;

            ((AbstractAction) _controlNode.StateMachine.FindStateById("transition").EnterAction).Done +=
                () => TransitedIn?.Invoke();

            ((AbstractAction) _controlNode.StateMachine.FindStateById("transition_out").EnterAction).Done +=
                () => TransitedOut?.Invoke();

            // This is subscribed before any caller can attach, so the idle event is posted ahead
            // of other TransitedIn handlers.
            TransitedIn += ToIdle;
        }

        public void ToTransition()
        {
            _controlNode.PostStateMachineEvent("transition");
        }
        
        public void ToIdle()
        {
            _controlNode.PostStateMachineEvent("idle");
        }
        
        public void ToTransitionOut()
        {
            _controlNode.PostStateMachineEvent("transition_out");
        }
    }
}
