/*
 * Fills in the average-bet value on the progress indicator once, when the slot components are
 * initialized.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller;

namespace TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Component
{
    public class Slot339AverageBetInitComponent : SlotComponent
    {
        private readonly ISlot339AverageBetIndicatorController _averageBetIndicatorController;

        public Slot339AverageBetInitComponent(ISlot339AverageBetIndicatorController averageBetIndicatorController)
        {
            _averageBetIndicatorController = averageBetIndicatorController;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The value is set only once here; later refreshes come from the update component each
            // time the stop state is entered.
            _averageBetIndicatorController.UpdateAverageBet();
        }
    }
}
