/*
 * Wraps the good-fortune scene object as a UI control that switches between a shown and a default
 * state by posting events to its root node's state machine. Each transition can be fired directly,
 * or returned as an interval action that a caller can run and wait on.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    [SlotResource("slot/good_fortune/scene.object")]
    class Slot269GoodFortuneUiControl : UiControl
    {
        private ControlNode _root;

        public Slot269GoodFortuneUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast assumes the loaded scene object is a ControlNode. InitializeComponents must
            // run before any Show, Hide or Get call, or _root is still null.
            _root = (ControlNode)_sceneObject;
        }

        public void Show()
        {
            _root.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            _root.PostStateMachineEvent("default");
        }

        public AbstractIntervalAction GetShowAction()
        {
            return _root.PostStateMachineEventAndWait("show");
        }

        public AbstractIntervalAction GetHideAction()
        {
            return _root.PostStateMachineEventAndWait("default");
        }
    }
}
