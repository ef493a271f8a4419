/*
 * UI control for the sticky tall wild. Its scene object is used as a state-machine control node,
 * and ShowAnimation posts the "show" event and waits WildShowAnimationDelay before the action
 * completes.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
namespace TelmeRia.Slot.Slot.Slot401.Features.StickyTallWild.Ui
{
    [NotUniquePerMoment(4)] 
    [DynamicSlotResource("slot/sticky_wild/scene.object")]
    public class Slot401StickyTallWildControl : UiControl
    {
        private ControlNode _internalStatesNode;
        private const int WildShowAnimationDelay = 2000;

        public Slot401StickyTallWildControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        public AbstractIntervalAction ShowAnimation()
        {
            return _internalStatesNode.PostStateMachineEventAndWait("show", WildShowAnimationDelay);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Cast with as, so a scene object that is not a ControlNode leaves the field null for
            // ShowAnimation.
            _internalStatesNode = _sceneObject as ControlNode;
        }
    }
}
