/*
 * Scene-backed UI control for the good-fortune win animation. ShowAsync resets the state machine
 * to "default" without waiting, then posts "show" and returns that task.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.Ui
{
    [SlotResource("game317/slot/good_fortune/scene.object")]
    internal class Slot317WinAnimationUiControl : UiControl
    {
        public Slot317WinAnimationUiControl(ContainerNode node) : base(node)
        {
        }

        public Task ShowAsync(CancellationToken token)
        {
            _sceneObject.PostStateMachineEvent("default");
            return _sceneObject.PostStateMachineEventAsync("show", token);
        }
    }
}
