/*
 * Trigger-icon scene control, loaded from "slot/fs_trigger.object", whose only behavior is
 * starting its animation.
 */
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.Scatter.Icon
{
    [NotUniquePerMoment(3)]
    [SlotResource("slot/fs_trigger.object")]
    public class Slot290TriggerIconUiControl : UiControl
    {
        public Slot290TriggerIconUiControl(Monosyne.Scene.V3.AbstractNode rootNode) : base(rootNode)
        {

        }

        public void Anim()
        {
            // The animation is started by posting "anim" to the scene object's state machine.
            _sceneObject.PostStateMachineEvent("anim");
        }
    }
}
