using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot404.FastSpin
{
    public partial class Slot404DefaultFastSpinButtonVisibilityComponent
    {
        // the button hides while the wheel state runs and shows again when it is left (as Slot384/390/408/411 do)
        private void AddHandlers(BaseState state)
        {
            state.Entering += HideButton;
            state.Exited += ShowButton;
        }

        private void RemoveHandlers(BaseState state)
        {
            state.Entering -= HideButton;
            state.Exited -= ShowButton;
        }
    }
}
