/*
 * Adapts the footer for this slot: the free-spin counter is off, and free-spin mode only sets a
 * flag. While that flag is set, the max-lines button acts as a stop instead of using its base
 * behaviour.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot277.Footer
{
    internal class Slot277Footer : FooterWithTotalWinWithoutLines
    {
        #region Properties

        public override bool IsFreeSpinCounterEnabled => false;

        #endregion

        #region Constructor

        public Slot277Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled,
                                                                                                                                           eventAggregator,
                                                                                                                                           faceliftFeatureChecker)
        {
        }

        #endregion

        #region Public Override Methods

        public override void SetFreeSpinMode(bool enable)
        {
            // Only the flag is recorded; the base method is not called.
            _isInFreeSpin = enable;
        }

        protected override void OnMaxLinesClicked()
        {
            if (_isInFreeSpin)
            {
                // While in free spins, a max-lines click becomes a stop request and the base
                // handler is skipped.
                ToDisabledStop();

                return;
            }

            base.OnMaxLinesClicked();
        }
        #endregion

        #region Private Methods

        private void ToDisabledStop()
        {
            // Clears skip, disables the max-bet view and the upgrade button, and puts the spin
            // button in its disabled stop state. It then sends StopPressed without waiting for
            // listeners.
            _isSkip = false;
            _maxBetView.Enable(false);
            SlotFooter.SetUpgradeButtonTouchable(false);
            _spinButton.ToDisabledStop();
            _eventAggregator.SendMessageAsync<StopPressed>();
        }

        #endregion
    }
}
