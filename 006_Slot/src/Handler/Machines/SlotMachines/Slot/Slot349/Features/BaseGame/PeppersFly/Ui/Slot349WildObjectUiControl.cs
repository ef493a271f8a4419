/*
 * Wraps a sticky wild overlay object whose resource path is filled in from a name template, and
 * plays its idle animation through the root scene object's state machine.
 */
using Monosyne;
using ZALVETIA.Common.UI;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Monosyne.Scene.V3;
using Monosyne.Tools.Rendering.Pivot;
using Slots.Common.Screen;
using Monosyne.Tools.Rendering;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Ui
{    
    [NotUniquePerMoment(15)]
    [DynamicSlotResource(SlotObjectName)]
    public class Slot349WildObjectUiControl : UiControl
    {
        private const string SlotObjectName = "slot/flying_elements/{0}_wild.object";

        private ControlNode _internalStatesNode;

        public Slot349WildObjectUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The root scene object must be a ControlNode; otherwise the as-cast leaves the field
            // null and PlayIdleAnim cannot post its event.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        public AbstractIntervalAction PlayIdleAnim()
        {
            // The returned action completes when the "anim" state event finishes, which lets
            // callers chain it after a delay.
            return _internalStatesNode.PostStateMachineEventAndWait("anim");
        }
    }
}
