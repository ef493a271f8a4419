/*
 * Popup that posts the selected button's id as a state machine event to the "girl" node before the
 * base button animation. InitializeComponents must run first so that node is found.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83ScatterPopup : ScatterGameSelectorPopup
{
    ControlNode _girl;

    public Slot83ScatterPopup(ContainerNode node) : base(node)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        _girl = _sceneObject.BfSearch<ControlNode>("girl");
    }

    protected override Task AnimateSelectedButtonAsync()
    {
        var button = Buttons[SelectedButtonId];
        _girl.PostStateMachineEvent(button.Id);
        return base.AnimateSelectedButtonAsync();
    }
}
