/*
 * Start popup for super free spins, loaded from the start free spins scene. Its default state
 * plays "freespins_super" and then tries to close the popup. SetIndicatorState posts a named state
 * to the indicator node.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    [SlotResource("slot/popups/start_freespins/scene.object")]
    public class Slot307SuperFreeSpinsPopup: StartFreeSpinsPopup
    {
        public Slot307SuperFreeSpinsPopup(ContainerNode node): base(node)
        {
        }

        public override async void ShowDefaultState()
        {
            // Because the method is async void, the caller returns at once; TryClose runs only
            // after the state has finished showing.
            await ShowStateAsync("freespins_super");
            TryClose();
        }

        public void SetIndicatorState(string state)
        {
            _sceneObject.FindById("indicator").PostStateMachineEvent(state);
        }
    }
}
