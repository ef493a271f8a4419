/*
 * A UI control for one sticky icon, loaded from a slot scene resource. SetState forwards a state
 * name as an event to the scene object's state machine.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot292.StickyIcons;

[DynamicSlotResource("slot/sticky_icons/{sticky_icons_13}.object")]
[NotUniquePerMoment(20)]
public class Slot292StickyIconUiControl : UiControl
{
    public Slot292StickyIconUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    public void SetState(string state)
    {
        _sceneObject.PostStateMachineEvent(state);
    }
}
