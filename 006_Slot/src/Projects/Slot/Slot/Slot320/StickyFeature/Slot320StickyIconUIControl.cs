/*
 * Control that shows one sticky respins icon, loaded from the fly_icon scene object. During
 * initialization it looks up the "icon_respin" node, whose state machine receives the state
 * events.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

[NotUniquePerMoment(15)]
[DynamicSlotResource("slot/icons_rs/fly_icon.object")]
public class Slot320StickyIconUIControl : UiControl
{
    /// <summary>
    /// Null until InitializeComponents has run, or if no node with that id exists.
    /// </summary>
    private ControlNode? _node;
    public ControlNode? Node => _node;
    private const string RespinIconId = "icon_respin";

    public Slot320StickyIconUIControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        _node = _sceneObject.FindById<ControlNode>(RespinIconId);
    }

    public void SetNodeState(string state)
    {
        // Does nothing while the node is null.
        _node?.PostStateMachineEvent(state);
    }
}
