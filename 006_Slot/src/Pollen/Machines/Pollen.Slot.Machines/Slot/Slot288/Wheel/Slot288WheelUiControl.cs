/*
 * Popup layout for the wheel scene. It exposes the wheel node for spinning and drives the cursor
 * and its sound through state-machine events.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Slot.Wheel;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot288.Wheel;

[SlotResource("slot/popups/wheel/scene.object")]
public class Slot288WheelUiControl : PopupV3Layout<Unit>
{
    public ContainerNode WheelObject { get; private set; }

    private ControlNode _sceneNode;
    private ControlNode _cursor;
    private ControlNode _cursorSound;
    public WheelCursorControllerBase CursorController { get; private set; }

    public Slot288WheelUiControl(ContainerNode node) : base(node)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();

        _sceneNode = (ControlNode)(object)_sceneObject;
        _cursor = _sceneObject.FindById<ControlNode>("cursor");
        WheelObject = _sceneObject.FindById<ContainerNode>("wheel");
        _cursorSound = _sceneObject.FindById<ControlNode>("sounds");
        // Wraps the same cursor node that EnableCursorAsync posts events to.
        CursorController = new WheelCursorControllerBase(_cursor);
    }

    /// <summary>
    /// Posts jp to the sounds node on every call, whether enabling or disabling. It then switches
    /// the cursor to its anim state when enabling and back to its default state when disabling.
    /// </summary>
    public void EnableCursorAsync(bool enable, System.Threading.CancellationToken token)
    {
        _cursorSound.PostStateMachineEvent("jp");
        _cursor.PostStateMachineEvent(enable ? "anim" : "default");
    }

}
