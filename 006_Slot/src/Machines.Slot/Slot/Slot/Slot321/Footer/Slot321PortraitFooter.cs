/*
 * Portrait footer that can be locked by DisableFooterEvent. While locked, clicks, max-lines
 * presses and returns to idle are ignored, so the spin control stays busy until EnableFooterEvent
 * clears the flag and returns it to idle. The free-spin counter is turned off for this footer.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot321.Footer.Events;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot321.Footer
{
    internal class Slot321PortraitFooter : PortraitFooter
        , IListener<DisableFooterEvent>
        , IListener<EnableFooterEvent>
    {
        private bool _footerDisabled;

        public override bool IsFreeSpinCounterEnabled => false;

        public Slot321PortraitFooter(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }


        protected override void DoClick()
        {
            if (_footerDisabled) return;
            base.DoClick();
        }

        protected override void OnMaxLinesClicked()
        {
            if(_footerDisabled) return;
            base.OnMaxLinesClicked();
        }

        public override void ToIdleSpin()
        {
            // Ignoring idle requests while locked keeps other callers of ToIdleSpin from
            // reactivating the spin control.
            if (_footerDisabled) return;
            base.ToIdleSpin();
        }

        public override void SetFreeSpinMode(bool enable)
        {
            base.SetFreeSpinMode(enable);
            // After the base switches free-spin mode, the footer indicator is emptied.
            SlotFooter.Indicator_Empty();
        }

        public void Handle(DisableFooterEvent message)
        {
            _footerDisabled = true;
            // The flag is raised first, so later idle requests are ignored until the enable
            // message arrives.
            ToBusySpin();
        }

        public void Handle(EnableFooterEvent message)
        {
            // The flag is cleared first so the following ToIdleSpin is not swallowed by its own
            // guard.
            _footerDisabled = false;
            ToIdleSpin();
        }
    }
}
