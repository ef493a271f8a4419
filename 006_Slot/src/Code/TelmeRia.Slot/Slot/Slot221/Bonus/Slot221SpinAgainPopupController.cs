/*
 * Creates and shows the spin-again popup. ShowPopupAsync builds and initializes a new
 * Slot221SpinAgainPopup through the UI control factory, then awaits the popup controller's display
 * of it. The returned task therefore ends only after that display call completes.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot221.Bonus
{
    public class Slot221SpinAgainPopupController
    {
        private readonly SlotPopupController _controller;

        private readonly ISlotUiControlFactory _controlFactory;

        public Slot221SpinAgainPopupController(SlotPopupController controller, ISlotUiControlFactory controlFactory)
        {
            _controller = controller;
            _controlFactory = controlFactory;
        }

        public async Task ShowPopupAsync()
        {
            // A new popup instance is created on every call.
            var popup = await _controlFactory.CreateAndInitializeAsync<Slot221SpinAgainPopup>();
            await _controller.ShowAsyncV3(popup);
        }
    }
}
