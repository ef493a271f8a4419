/*
 * UI control loaded from the anticipator scene object that drives one background node:
 * StartAnticipation posts "show" and EndAnticipation posts "default" to the node's state machine.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot409.Features.Anticipation;

[NotUniquePerMoment(3)]
[SlotResource("game409/slot/anticipators/scene.object")]
public class Slot409AnticipatorUiControl : UiControl, IReelAnticipator
{
    ControlNode _sceneNode;

    public Slot409AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();

        // The node is looked up at initialization, so Start and End need the control initialized
        // first, as the factory's CreateAndInitializeAsync call does.
        _sceneNode = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
    }

    public void StartAnticipation()
    {
        _sceneNode.PostStateMachineEvent("show");
    }

    public void EndAnticipation()
    {
        _sceneNode.PostStateMachineEvent("default");
    }

    protected override void Dispose(bool disposing)
    {
        _sceneNode?.Dispose();

        base.Dispose(disposing);
    }
}
