/*
 * Syncs the average-bet indicator with its condition once, when the slot component is initialized.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetIndicatorInitComponent : SlotComponent
    {
        #region Fields

        private readonly Slot277AverageBetIndicatorController _averageBetIndicatorController;

        #endregion

        #region Constructor

        public Slot277AverageBetIndicatorInitComponent(Slot277AverageBetIndicatorController averageBetIndicatorController)
        {
            _averageBetIndicatorController = averageBetIndicatorController;
        }

        #endregion

        #region Public Methods

        public override void Initialize()
        {
            base.Initialize();

            // Only UpdateIndicator is called here, so the initial state is set without the
            // activation sound.
            _averageBetIndicatorController.UpdateIndicator();
        }

        #endregion
    }
}
