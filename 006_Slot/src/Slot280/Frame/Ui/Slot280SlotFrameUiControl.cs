/*
 * Frame control loaded from the frames scene resource. After initialization it treats the scene
 * object as a ControlNode, and Anim posts the anim event to that node's state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot280.Frame.Ui;

[SlotResource("slot/frames/scene.object")]
public class Slot280SlotFrameUiControl : UiControl
{
    private ControlNode _sceneNode;

    public Slot280SlotFrameUiControl(AbstractNode rootNode)
        : base(rootNode)
    {
    }
    
    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // The cast throws if the scene object is not a ControlNode. Anim depends on this
        // assignment, so it must only run after initialization.
        _sceneNode = (ControlNode)_sceneObject;
    }

    public void Anim() => _sceneNode.PostStateMachineEvent("anim");
}
